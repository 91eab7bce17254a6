/*
 * Checks the main menu by feeding scripted steps to the Game helpers and asserting on the events
 * they report: Classic opens scene 1 at level one, twoplayers opens scene 2, back quits from each
 * scene, and showprivate opens a page.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests {

	[Fact]
	public void ClassicStartsLevelOne () {
		Start ();
		// Seeding tempcount with 9 shows that Classic resets it to 1 rather than keeping the
		// stored value.
		PlayerPrefs.SetInt ("tempcount", 9);
		Do ("press Classic", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("tempcount", 0));
		Assert.True (Saw ("scene 1 loaded") && Saw ("levelnumber text LEVEL1"));
		NoException ();
	}

	[Fact]
	public void TwoPlayersOpensSceneTwo () {
		Start ("press twoplayers", "wait 0.1");
		Assert.True (Saw ("scene 2 loaded"));
	}

	[Theory]
	[InlineData ("wait 0.1")]
	[InlineData ("press Classic")]
	[InlineData ("press twoplayers")]
	public void BackQuitsInEveryScene (string toScene) {
		Start (toScene, "wait 0.1", "back");
		Assert.True (Saw ("quit") && Engine.Quitted);
	}

	[Fact]
	public void ShowPrivateOpensThePrivacyPage () {
		Start ("press showprivate");
		Assert.True (Saw ("open https://studio.example/44chairs"));
	}
}
