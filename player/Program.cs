// The example player: it does the Unity player's part for the game. It starts in scene 0 and runs
// frames from the commands it reads, one a line, until the game quits or the input ends.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program {

	public static void Main () {
		Start ("playerprefs.txt");
		string line;
		while (!Engine.Quitted && (line = Console.ReadLine ()) != null) {
			Command (line);
		}
	}

	public static void Start (string prefsFile) {
		Engine.Scenes = new Action[] { Scenes.Menu, Scenes.Classic, Scenes.TwoPlayers };
		Engine.Start (prefsFile);
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words [0] : "";
		string argument = words.Length > 1 ? words [1] : "";
		if (command == "tap") {
			Engine.MouseDown = true;
			Engine.Frame ();
			Engine.MouseUp = true;
			Engine.Frame ();
		} else if (command == "back") {
			Engine.Escape = true;
			Engine.Frame ();
		} else if (command == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
			for (int i = 0; i < Math.Round (seconds / Engine.FrameTime) && !Engine.Quitted; i++) {
				Engine.Frame ();
			}
		} else if (command == "press") {
			Press (argument);
			Engine.Frame ();
		} else if (command != "") {
			Console.WriteLine ("commands: tap, back, wait SECONDS, press METHOD");
		}
	}

	// Calls the public method of the scene's script that has it, as a button wired to it would.
	static void Press (string name) {
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()) {
			MethodInfo method = script.GetType ().GetMethod (name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (method != null) {
				Engine.Run (() => method.Invoke (script, null));
				return;
			}
		}
		Console.WriteLine ("no script here has " + name);
	}
}
