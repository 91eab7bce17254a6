// Stand-in for Unity Ads: there is no ad network here. Ads are ready once a game id is given, and a
// shown ad prints a line and counts as a test ad watched to the end.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		static bool ready;

		public static void Initialize (string gameId, bool testMode) {
			ready = !string.IsNullOrEmpty (gameId);
		}

		public static bool IsReady () {
			return ready;
		}

		public static bool IsReady (string placementId) {
			return ready;
		}

		public static void Show () {
			Show ("video", null);
		}

		public static void Show (string placementId, ShowOptions options) {
			Debug.Log ("ad " + placementId + " shown");
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
