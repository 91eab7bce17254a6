// The game's scenes, built in code as the Unity editor holds them: just the objects, components and
// inspector values that the game's scripts use.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load with printing off, so nothing made here prints a line.
/// Order matters only where a field points at an object made earlier in the same builder.
/// </summary>
static class Scenes {

	public static void Menu () {
		// The menu scene holds only these two scripts: no camera and no ads.
		new GameObject ("manager").AddComponent<manager> ();
		new GameObject ("startObject").AddComponent<startObject> ();
	}

	public static void Classic () {
		GameScene ();
		// Script gives soundmanager an AudioSource for each AudioSource field and a clip named
		// after each AudioClip field, so the "sound" lines the clips print carry those field
		// names.
		Script<soundmanager> ("soundmanager");
		new GameObject ("taptostart");
		new GameObject ("you");
		new GameObject ("finish");
		new GameObject ("levelnumber").AddComponent<Text> ();
		new GameObject ("highestscore").AddComponent<Text> ();
		new GameObject ("player").AddComponent<Animator> ();
		gamemanager game = Script<gamemanager> ("gamemanager");
		// Engine.Prefab takes each built level out of the scene, so only copies made by
		// Instantiate show up later, as "level0(Clone)" and so on.
		game.levels = new GameObject[] { Engine.Prefab (Level ("level0")), Engine.Prefab (Level ("level1")), Engine.Prefab (Level ("level2")) };
		// Three weights, one for each prefab in levels; a test swaps in { 0, 0, 1 } to force
		// level2.
		game.cardrangs = new float[] { 0.5f, 0.3f, 0.2f };
		game.gameover = Hidden ("gameover", null);
		// enemywin, lightdidnton and adsButton are children of the hidden gameover, so
		// activeInHierarchy stays false for each of them until both it and gameover are shown.
		game.enemywin = Hidden ("enemywin", game.gameover);
		game.lightdidnton = Hidden ("lightdidnton", game.gameover);
		game.adsButton = Hidden ("adsButton", game.gameover);
		game.skipPanel = Hidden ("skipPanel", null);
		game.videofailmessage = Hidden ("videofailmessage", null);
		// initlevel is a live level in the scene, not a prefab, and it is tagged "level" like the
		// others, so FindGameObjectWithTag finds it.
		game.initlevel = Level ("level");
		// The Advertisements stub counts as ready only with a non-empty id; a test clears this
		// field to get the case where no ad is ready.
		game.AndroidgameId = "1000001";
	}

	public static void TwoPlayers () {
		GameScene ();
		twoplayermanager match = Script<twoplayermanager> ("twoplayermanager");
		match.leftbutton = Hidden ("leftbutton", null);
		match.rightbutton = Hidden ("rightbutton", null);
		foreach (string name in new string[] { "lamp4", "lamp5", "winnerA", "winnerB", "buttonA", "buttonB" }) {
			new GameObject (name);
		}
		foreach (string name in new string[] { "enemy", "player", "attention", "taptostart" }) {
			new GameObject (name).AddComponent<Animator> ();
		}
		foreach (string name in new string[] { "Ascore", "Bscore" }) {
			GameObject score = new GameObject (name);
			for (int i = 0; i < 6; i++) {
				// Six disabled images under each score object, named Ascore0 to Ascore5 and
				// Bscore0 to Bscore5.
				Child (name + i, score).AddComponent<Image> ().enabled = false;
			}
		}
	}

	// What both game scenes hold: the camera and the ads.
	static void GameScene () {
		GameObject camera = new GameObject ("Camera");
		// The tag is what Camera.main looks up.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ().orthographicSize = 5f;
		camera.transform.position = new Vector3 (0f, 0f, -10f);
		new GameObject ("GoogleADMob").AddComponent<GoogleMobileADScript> ();
	}

	// A script on its own object, with its AudioSource and its clips, each named after its field.
	static T Script<T> (string name) where T : MonoBehaviour, new() {
		T script = new GameObject (name).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			// Each AudioSource field gets its own source on the script's object.
			if (field.FieldType == typeof (AudioSource)) field.SetValue (script, script.gameObject.AddComponent<AudioSource> ());
			if (field.FieldType == typeof (AudioClip)) field.SetValue (script, new AudioClip { name = field.Name });
		}
		return script;
	}

	static GameObject Level (string name) {
		GameObject level = new GameObject (name);
		level.tag = "level";
		// Every level, prefab or live, is built at this same position.
		level.transform.position = new Vector3 (-0.1951513f, 0.5766841f, 0f);
		Child ("enemy", level).AddComponent<Animator> ();
		Child ("ready", level).AddComponent<Animator> ();
		Child ("lamp5", level).AddComponent<Renderer> ();
		return level;
	}

	static GameObject Child (string name, GameObject parent) {
		GameObject child = new GameObject (name);
		// A null parent gives a root object, because SetParent takes null.
		child.transform.SetParent (parent?.transform);
		return child;
	}

	static GameObject Hidden (string name, GameObject parent) {
		GameObject hidden = Child (name, parent);
		// Printing is off while a scene is built, so this hiding prints no "hidden" line at load.
		hidden.SetActive (false);
		return hidden;
	}
}
