using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through the example player's commands and reads what the stand-in shows.
static class Game {

	// Starts the player afresh, with empty prefs, and runs the commands.
	public static void Start (params string[] commands) {
		Program.Start (null);
		Do (commands);
	}

	public static void Do (params string[] commands) {
		foreach (string command in commands) Program.Command (command);
	}

	// Waits a frame at a time, up to 20 seconds, until what is shown; returns its time.
	public static float Until (string what) {
		int from = Engine.Lines.Count;
		for (float waited = 0f; waited < 20f && !Engine.Lines.Skip (from).Any (l => l.EndsWith (" " + what)); waited += Engine.FrameTime) Engine.Frame ();
		Assert.True (Saw (what), "never saw " + what);
		return When (what);
	}

	public static bool Saw (string what) {
		return Count (what) > 0;
	}

	public static int Count (string what) {
		return Engine.Lines.Count (l => l.EndsWith (" " + what));
	}

	// The time of the ad shown after a game: the interstitial or else the banner.
	public static float AdShown () {
		return When (Saw ("ad interstitial shown") ? "ad interstitial shown" : "ad banner shown");
	}

	// The time of the last line that shows what.
	public static float When (string what) {
		return float.Parse (Engine.Lines.Last (l => l.EndsWith (" " + what)).Split (' ') [0], CultureInfo.InvariantCulture);
	}

	public static void NoException () {
		Assert.DoesNotContain (Engine.Lines, l => l.Contains ("Exception"));
	}

	public static T Find<T> () {
		return Object.FindObjectsOfType<T> ().Single ();
	}
}
