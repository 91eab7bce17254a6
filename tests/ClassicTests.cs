using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class ClassicTests {

	// Taps to start the first round, then taps when the lamp lights; returns the winning tap's time.
	static float WinLevelOne () {
		Start ("press Classic", "wait 1", "tap");
		Until ("lamp5 shown");
		Do ("tap");
		return When ("player trigger ifgot");
	}

	static float LoseToTheEnemy () {
		Start ("press Classic", "wait 1", "tap");
		return Until ("gameover shown");
	}

	// Opens scene 1 at a level, as the game does when it continues there.
	static void StartAtLevel (int level) {
		Start ("press twoplayers");
		// The prefs start empty, so tempcount is set after Start and before the button that opens
		// scene 1 at that level.
		PlayerPrefs.SetInt ("tempcount", level);
		Do ("press singlebutton", "wait 1", "tap");
	}

	[Fact]
	public void AGameStartsAtLevelOneWithTheBestLevel () {
		Start ();
		PlayerPrefs.SetInt ("bestlevel", 7);
		// A null id leaves the ad stub not ready, so the IsReady check below passes only if the
		// scene sets up ads with its own id.
		Advertisement.Initialize (null, true);
		Do ("press Classic", "wait 1");
		Assert.True (Saw ("levelnumber text LEVEL1") && Saw ("highestscore text YOU'VE GOT LEVEL 7") && Saw ("ad banner hidden"));
		Assert.True (Advertisement.IsReady ());
		Assert.InRange (When ("lamp5 hidden") - When ("scene 1 loaded"), 0.6f, 0.65f);
		NoException ();
	}

	[Fact]
	public void ATapStartsARoundAndTheLampLightsThreeToFiveSecondsLater () {
		Start ("press Classic", "wait 1", "tap");
		float tap = When ("ready trigger start");
		Assert.True (Saw ("sound beforestart") && Saw ("taptostart hidden") && Saw ("sound timingsound looping pitch 1.05"));
		Assert.InRange (Until ("you hidden") - tap, 1.19f, 1.22f);
		// The lamp's 3 to 5 second window, widened by about a frame at each end.
		Assert.InRange (Until ("lamp5 shown") - tap, 2.99f, 5.02f);
		Assert.True (Saw ("sound lightingonsound pitch 1.05") && Saw ("ready hidden"));
		NoException ();
	}

	[Fact]
	public void ATapAfterTheLampWinsTheLevel () {
		float tap = WinLevelOne ();
		Assert.InRange (Until ("levelnumber text LEVEL2") - tap, 3.99f, 4.02f);
		foreach (string seen in new string[] { "sound walksound", "enemy trigger ifdead", "sound winsound", "player trigger yesnextpos", "level destroyed", "highestscore text YOU'VE GOT LEVEL 2" }) {
			Assert.True (Saw (seen), seen);
		}
		Assert.Equal (2, PlayerPrefs.GetInt ("bestlevel", 0));
		Until ("sound timingsound looping pitch 1.10");
		Until ("lamp5 shown");
		float levelAt = GameObject.FindGameObjectWithTag ("level").transform.position.x;
		// The next level sits left of x -5, and the camera must have followed it to within 0.05.
		Assert.True (levelAt < -5f);
		Assert.InRange (Camera.main.transform.position.x, levelAt - 0.05f, levelAt + 0.05f);
		NoException ();
	}

	[Fact]
	public void OnASlowDeviceThePlayerAndTheCameraStopAtTheNextLevel () {
		Start ("press Classic", "wait 1", "tap");
		Until ("lamp5 shown");
		// 0.085 seconds is about five normal frames, so the player and the camera move in large
		// steps, and the range below is wider.
		Engine.FrameTime = 0.085f;
		Do ("tap", "wait 6");
		Assert.True (Saw ("player trigger yesnextpos"));
		float levelAt = GameObject.FindGameObjectWithTag ("level").transform.position.x;
		Assert.InRange (Camera.main.transform.position.x, levelAt - 0.25f, levelAt + 0.25f);
	}

	[Fact]
	public void ATapBeforeTheLampLoses () {
		// The second tap comes 2.1 seconds after the first, before the lamp, which lights no
		// sooner than 3 seconds after the first tap.
		Start ("press Classic", "wait 1", "tap", "wait 2.1", "tap");
		Assert.True (Saw ("sound robsound pitch 1.05") && Saw ("player trigger robtodead"));
		Assert.InRange (Until ("gameover shown") - When ("player trigger robtodead"), 1.49f, 1.52f);
		Assert.True (Saw ("lightdidnton shown") && !Saw ("enemywin shown") && Saw ("sound deadmusic") && Saw ("adsButton shown"));
		Transform adsButton = GameObject.Find ("adsButton").transform;
		Assert.True (adsButton.position.x > 0f);
		Do ("wait 0.6");
		// The ads button slides in from the right and rests at x 0 within 0.6 seconds.
		Assert.Equal (0f, adsButton.position.x);
		NoException ();
	}

	[Fact]
	public void NoTapAfterTheLampLosesToTheEnemy () {
		Start ("press Classic", "wait 1", "tap");
		float lit = Until ("lamp5 shown");
		Assert.InRange (Until ("enemy trigger ifgot") - lit, 0.975f, 1.105f);
		Assert.True (Saw ("gameover shown") && Saw ("enemywin shown") && !Saw ("lightdidnton shown"));
		Assert.InRange (Until ("player trigger ifdead") - lit, 1.975f, 2.105f);
	}

	[Fact]
	public void AnAdShowsAfterGameOver () {
		float over = LoseToTheEnemy ();
		Do ("wait 1.6");
		Assert.InRange (AdShown () - over, 1.49f, 1.52f);
	}

	[Fact]
	public void RetryStartsAtLevelOneAndDoubleOpensTwoPlayers () {
		LoseToTheEnemy ();
		PlayerPrefs.SetInt ("tempcount", 5);
		Do ("press retrybuttonevent");
		Until ("levelnumber text LEVEL1");
		Do ("press doublebutton", "wait 0.1");
		Assert.True (Saw ("scene 2 loaded"));
	}

	[Fact]
	public void AVideoContinuesAtTheLevelWhereTheGameWasLost () {
		WinLevelOne ();
		float lit = Until ("lamp5 shown");
		// At level two the enemy wins about 0.5 seconds after the lamp, against about 1 second at
		// level one above.
		Assert.InRange (Until ("enemy trigger ifgot") - lit, 0.475f, 0.555f);
		Do ("press showskipPanel");
		Transform panel = GameObject.Find ("skipPanel").transform;
		Assert.True (panel.position.x < 0f);
		Do ("wait 1");
		Assert.Equal (0f, panel.position.x);
		Do ("press hideskipPanel", "press showskipPanel", "press watchVideo");
		// The skipPanel built with the scene printed nothing, so both of these lines come from the
		// presses above.
		Assert.Equal (2, Count ("skipPanel hidden"));
		Assert.True (Saw ("ad rewardedVideo shown"));
		float reload = Until ("levelnumber text LEVEL2");
		Assert.True (When ("level" + PlayerPrefs.GetInt ("nextlevelnumber", 0) + "(Clone) created") >= reload);
		Assert.True (When ("level destroyed") >= reload);
		NoException ();
	}

	[Fact]
	public void WithNoAdReadyTheVideoFailMessageShowsForThreeSeconds () {
		Start ("press Classic");
		// An empty id leaves no ad ready, so watchVideo shows the failure message and the scene is
		// not loaded again.
		Find<gamemanager> ().AndroidgameId = "";
		Do ("wait 1", "press watchVideo");
		float shown = When ("videofailmessage shown");
		Assert.Equal (3f, Until ("videofailmessage hidden") - shown, 2);
		Assert.Equal (1, Count ("scene 1 loaded"));
	}

	[Fact]
	public void WinningLevel44FinishesTheGame () {
		StartAtLevel (44);
		Assert.True (Saw ("levelnumber text LEVEL44"));
		Until ("lamp5 shown");
		Do ("tap");
		float tap = When ("player trigger ifgot");
		Assert.InRange (Until ("finish shown") - tap, 2.99f, 3.02f);
		// Back at the menu about 13.5 seconds after the winning tap.
		Assert.InRange (Until ("scene 0 loaded") - tap, 13.5f, 13.55f);
		NoException ();
	}

	[Fact]
	public void SoundManagerPlaysItsClips () {
		Start ("press Classic", "wait 1", "tap");
		Assert.True (Saw ("sound beforestart"));
		Assert.Equal (0.5f, Find<soundmanager> ().ColliderSound.volume);
		Do ("press Playerstandsound");
		Assert.True (Saw ("sound playerstand"));
	}

	[Fact]
	public void TheNextLevelFollowsTheWeightsButNeverRepeats () {
		Start ("press Classic");
		Find<gamemanager> ().cardrangs = new float[] { 0f, 0f, 1f };
		Do ("wait 1", "tap");
		Until ("lamp5 shown");
		Do ("tap");
		Until ("lamp5 shown");
		Do ("tap", "wait 2");
		// Word 1 of each line is the object's name, after the time in word 0.
		string[] created = Engine.Lines.Where (l => l.EndsWith ("(Clone) created")).Select (l => l.Split (' ') [1]).ToArray ();
		// The weights force level2 first, and the next level may not repeat it, so it must be
		// level0.
		Assert.Equal (new string[] { "level2(Clone)", "level0(Clone)" }, created);
	}

	[Theory]
	[InlineData (1, "1.05")]
	[InlineData (21, "2.00")]
	public void TheTimingSoundIsQuickerUpToLevel20 (int level, string pitch) {
		StartAtLevel (level);
		Assert.True (Saw ("sound timingsound looping pitch " + pitch));
	}
}
