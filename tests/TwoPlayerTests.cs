/*
 * Plays two-player matches through the Game step helpers and checks the reported events and their
 * times. A tap starts a round, and the lamp lights after a random delay. The first press after the
 * lamp takes the round, and five takes or an early press end the match. Retry and single leave the
 * result screen. When reads an event's time, Until is used both to advance to an event and to read
 * its time, and each window allows a few hundredths of a second for frame timing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class TwoPlayerTests {

	[Fact]
	public void AMatchStartsWithTheLampAndWinnersHidden () {
		Start ("press twoplayers", "wait 0.1");
		foreach (string hidden in new string[] { "lamp5", "winnerA", "winnerB", "buttonA", "buttonB", "ad banner" }) {
			Assert.True (Saw (hidden + " hidden"), hidden);
		}
		NoException ();
	}

	[Fact]
	public void ATapStartsARoundAndTheLampLightsThreeToSevenSecondsLater () {
		Start ("press twoplayers", "wait 0.1", "tap");
		float tap = When ("attention trigger start");
		Assert.True (Saw ("taptostart trigger start") && Saw ("sound timingsound looping"));
		// The buttons appear two seconds after the tap and the lamp between three and seven
		// seconds after it, hence the windows 1.99 to 2.02 and 2.99 to 7.02.
		Assert.InRange (Until ("leftbutton shown") - tap, 1.99f, 2.02f);
		Assert.True (Saw ("rightbutton shown"));
		Assert.InRange (Until ("lamp5 shown") - tap, 2.99f, 7.02f);
		Assert.True (Saw ("lamp4 hidden") && Saw ("sound lightingonsound"));
		NoException ();
	}

	[Fact]
	public void TheFirstPressAfterTheLampTakesTheRound () {
		Start ("press twoplayers", "wait 0.1", "tap");
		Until ("lamp5 shown");
		Do ("press PlayerA", "press PlayerB");
		Assert.True (Saw ("enemy trigger ifgotA") && Saw ("sound robsound") && Saw ("Bscore0 Image enabled"));
		// PlayerB's press straight after PlayerA's is not counted, because the round is already
		// taken.
		Assert.False (Saw ("player trigger ifgot"));
		float press = When ("enemy trigger ifgotA");
		Assert.InRange (Until ("enemy trigger win") - press, 1.99f, 2.02f);
		Assert.True (Saw ("lamp4 shown") && When ("lamp5 hidden") > press && Saw ("leftbutton hidden") && Saw ("rightbutton hidden"));
		Until ("sound timingsound looping");
		NoException ();
	}

	[Theory]
	[InlineData ("PlayerA", "enemy trigger ifgotA", "Bscore", "winnerB", "buttonB", "player")]
	[InlineData ("PlayerB", "player trigger ifgot", "Ascore", "winnerA", "buttonA", "enemy")]
	public void FiveRoundsWinTheMatch (string presser, string take, string score, string winner, string button, string loser) {
		Start ("press twoplayers", "wait 0.1", "tap");
		for (int round = 0; round < 5; round++) {
			Until ("lamp5 shown");
			Do ("press " + presser);
		}
		Assert.Equal (5, Count (take));
		// After five takes, the score images at index 0 to 4 are enabled and the one at index 5 is
		// not.
		Assert.Equal (new bool[] { true, true, true, true, true, false }, Enumerable.Range (0, 6).Select (i => Saw (score + i + " Image enabled")));
		float over = Until ("sound winsound");
		Assert.InRange (over - When (take), 0.99f, 1.04f);
		Assert.True (Saw (winner + " shown") && Saw (button + " shown") && Saw (loser + " trigger ifdead"));
		Do ("wait 1.9");
		// The ad shows about 1.8 seconds after the win sound, so waiting 1.9 seconds gives it time
		// to appear.
		Assert.InRange (AdShown () - over, 1.79f, 1.82f);
		NoException ();
	}

	[Theory]
	[InlineData ("PlayerA", "enemy", "winnerA", "buttonA")]
	[InlineData ("PlayerB", "player", "winnerB", "buttonB")]
	public void APressBeforeTheLampLosesTheMatch (string presser, string who, string winner, string button) {
		// One second after the tap is before the earliest three-second lamp, so this press is
		// early and the presser loses.
		Start ("press twoplayers", "wait 0.1", "tap", "wait 1", "press " + presser);
		float press = When ("sound robsound");
		Assert.True (Saw ("sound timingsound stopped"));
		Assert.InRange (Until (who + " trigger robtodead") - press, 1.09f, 1.12f);
		Assert.True (Saw ("sound deadsound"));
		Assert.InRange (Until (winner + " shown") - press, 1.49f, 1.52f);
		Assert.True (Saw (button + " shown") && Saw (who + " trigger ifdead"));
	}

	[Fact]
	public void RetryStartsAFreshMatchAndSingleOpensClassic () {
		Start ("press twoplayers", "wait 0.1", "tap");
		Until ("lamp5 shown");
		Do ("press PlayerA", "press retrybutton", "wait 0.1");
		Assert.Equal (2, Count ("scene 2 loaded"));
		// The fresh match clears the Bscore image that PlayerA's take enabled before retry.
		Assert.False (GameObject.Find ("Bscore").transform.GetChild (0).GetComponent<Image> ().enabled);
		Do ("press singlebutton");
		Assert.True (Saw ("scene 1 loaded"));
	}
}
