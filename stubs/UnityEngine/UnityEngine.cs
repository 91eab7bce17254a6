// Stand-in for the Unity engine: not Unity, only the members that the game's scripts, iTween, the
// example player and the tests use, run a frame at a time as Unity runs them. It is the screen too:
// each change a player would see or hear prints a line that starts with the game time in seconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// Not Unity's: what the example player and the tests drive the stand-in with.
	public static class Engine {
		public static Action[] Scenes;                          // the scene builders, by index
		public static bool MouseDown, MouseUp, Escape;          // the input of the next frame
		public static bool Quitted;
		public static float FrameTime;                          // how long a frame takes: longer on a slow device
		public static readonly List<string> Lines = new List<string> ();   // what was printed
		internal static int sceneToLoad = -1;
		internal static double time;
		internal static bool building;
		internal static string prefsFile;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour> ();
		internal static readonly List<Object> doomed = new List<Object> ();
		static readonly List<(float due, Object owner, Action action)> timers = new List<(float, Object, Action)> ();

		// Starts afresh in scene 0, with the prefs kept in prefsFile (none: they start empty).
		public static void Start (string prefsFile) {
			Engine.prefsFile = prefsFile;
			PlayerPrefs.Load ();
			time = 0;
			FrameTime = 1f / 60f;
			Quitted = false;
			Lines.Clear ();
			Load (0);
		}

		public static void Frame () {
			// Awake is put off until the start of the next frame and runs just before Start,
			// unlike Unity, which calls it when the component is added to an active object.
			List<MonoBehaviour> starting = unstarted.Where (b => objects.Contains (b.gameObject) && b.gameObject.activeInHierarchy).ToList ();
			unstarted.RemoveAll (starting.Contains);
			foreach (MonoBehaviour behaviour in starting) Run (() => behaviour.Call ("Awake"));
			foreach (MonoBehaviour behaviour in starting) Run (() => behaviour.Call ("Start"));
			// Only Update is called here, never LateUpdate, FixedUpdate, OnEnable or OnDisable,
			// unlike Unity.
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && !unstarted.Contains (behaviour)) Run (() => behaviour.Call ("Update"));
			}
			foreach (var timer in timers.Where (t => t.due <= Time.time + 0.001f).OrderBy (t => t.due).ToList ()) {
				timers.Remove (timer);
				if (!timer.owner.destroyed) Run (timer.action);
			}
			foreach (Object gone in doomed.ToList ()) gone.Remove ();
			doomed.Clear ();
			if (sceneToLoad >= 0) Load (sceneToLoad);
			MouseDown = MouseUp = Escape = false;
			time += FrameTime;
		}

		// Takes a built object and its children out of the scene, as a prefab that Instantiate copies.
		public static GameObject Prefab (GameObject asset) {
			asset.Forget ();
			return asset;
		}

		// Runs a script's code; what it throws is printed and the frame goes on, as in Unity's console.
		public static void Run (Action action) {
			try {
				action ();
			} catch (Exception e) {
				Print ((e is TargetInvocationException ? e.InnerException : e).ToString ());
			}
		}

		internal static void Load (int index) {
			objects.Clear ();
			unstarted.Clear ();
			timers.Clear ();
			doomed.Clear ();
			sceneToLoad = -1;
			building = true;
			Scenes [index] ();
			building = false;
			Print ("scene " + index + " loaded");
		}

		internal static void Later (float seconds, Object owner, Action action) {
			timers.Add ((Time.time + seconds, owner, action));
		}

		internal static void Print (string what) {
			if (building) return;
			string line = Time.time.ToString ("0.00", CultureInfo.InvariantCulture) + " " + what;
			Lines.Add (line);
			Console.WriteLine (line);
		}
	}

	public class Object {
		/// <summary>
		/// A destroyed object only gets this flag and is still not null, unlike Unity, where a
		/// destroyed object compares equal to null.
		/// </summary>
		internal bool destroyed;

		public virtual string name { get; set; }

		public static void Destroy (Object obj) {
			Engine.doomed.Add (obj);
		}

		public static void Destroy (Object obj, float t) {
			Engine.Later (t, obj, () => Destroy (obj));
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = original.Copy (null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			Engine.Print (copy.name + " created");
			return copy;
		}

		public static T[] FindObjectsOfType<T> () {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().ToArray ();
		}

		internal virtual void Remove () { }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (value == active) return;
			active = value;
			Engine.Print (name + (value ? " shown" : " hidden"));
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
		}

		void Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour) Engine.unstarted.Add (behaviour);
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject (name) { tag = tag, active = active };
			copy.transform.SetParent (parent);
			copy.transform.local = transform.local;
			foreach (Component component in components.Skip (1)) copy.Add (component.Clone ());
			foreach (Transform child in transform.children) child.gameObject.Copy (copy.transform);
			return copy;
		}

		internal void Forget () {
			destroyed = true;
			components.ForEach (c => c.destroyed = true);
			Engine.objects.Remove (this);
			transform.children.ForEach (c => c.gameObject.Forget ());
		}

		internal override void Remove () {
			if (destroyed) return;
			Engine.Print (name + " destroyed");
			Forget ();
			transform.SetParent (null);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal Component Clone () {
			// A shallow copy: fields that point at objects inside the original still point there,
			// unlike Unity's Instantiate, which points them at the copies.
			Component copy = (Component)MemberwiseClone ();
			copy.destroyed = false;
			return copy;
		}

		internal override void Remove () {
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		internal Vector3 local;

		public Transform parent { get; private set; }

		public Vector3 position {
			// Only the parent's position is added, and the parent's rotation and scale are
			// ignored, unlike Unity.
			get { return parent == null ? local : parent.position + local; }
			set { local = parent == null ? value : value - parent.position; }
		}

		public void SetParent (Transform newParent) {
			Vector3 stays = position;
			parent?.children.Remove (this);
			parent = newParent;
			parent?.children.Add (this);
			position = stays;
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Translate (Vector3 translation) {
			position = position + translation;
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}
	}

	public class Behaviour : Component {
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (value == on) return;
				on = value;
				Engine.Print (name + " " + GetType ().Name + (value ? " enabled" : " disabled"));
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void Invoke (string methodName, float time) {
			Engine.Later (time, this, () => Call (methodName));
		}

		public void StartCoroutine (IEnumerator routine) {
			// Any yielded value other than WaitForSeconds waits no time, so the next step can run
			// in the same frame's timer pass, unlike Unity, where null waits a frame and a yielded
			// coroutine is waited for.
			if (routine.MoveNext ()) Engine.Later ((routine.Current as WaitForSeconds)?.seconds ?? 0f, this, () => StartCoroutine (routine));
		}

		internal void Call (string methodName) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Renderer : Behaviour { }

	public class Animator : Behaviour {
		public void SetTrigger (string name) {
			Engine.Print (this.name + " trigger " + name);
		}

		public void SetBool (string name, bool value) {
			Engine.Print (this.name + " bool " + name + " " + value);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f, volume = 1f;

		public void Play () {
			Engine.Print ("sound " + clip.name + (loop ? " looping" : "") + (pitch != 1f ? " pitch " + pitch.ToString ("0.00", CultureInfo.InvariantCulture) : ""));
		}

		public void Stop () {
			Engine.Print ("sound " + clip.name + " stopped");
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Engine.Print ("sound " + clip.name);
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		public static Camera main { get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); } }

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			Vector3 at = transform.position;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3 (at.x + (point.x * 2f / Screen.width - 1f) * halfWidth, at.y + (point.y * 2f / Screen.height - 1f) * orthographicSize, at.z + point.z);
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed 1080 by 1920 screen, unlike Unity, which reports the device's own.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left { get { return new Vector3 (-1f, 0f, 0f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			return Vector3.Lerp (a, b, t);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs (f);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static float value { get { return random.Next (0x1000001) / (float)0x1000000; } }

		public static float Range (float min, float max) {
			return min + (max - min) * value;
		}

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Time {
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static bool GetMouseButtonDown (int button) {
			return button == 0 && Engine.MouseDown;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && Engine.MouseUp;
		}

		public static bool GetKey (KeyCode key) {
			// True only for the one frame after a back command, unlike Unity, where GetKey stays
			// true as long as the key is held.
			return key == KeyCode.Escape && Engine.Escape;
		}
	}

	public static class Application {
		public static int targetFrameRate;

		public static void LoadLevel (int index) {
			Engine.sceneToLoad = index;
		}

		public static void Quit () {
			Engine.Print ("quit");
			Engine.Quitted = true;
		}

		public static void OpenURL (string url) {
			Engine.Print ("open " + url);
		}
	}

	// Kept in Engine's prefs file, a "key value" pair a line, so that they outlive the player.
	public static class PlayerPrefs {
		static Dictionary<string, int> values;

		internal static void Load () {
			values = Engine.prefsFile != null && File.Exists (Engine.prefsFile)
				? File.ReadLines (Engine.prefsFile).Select (l => l.Split (' ')).ToDictionary (p => p [0], p => int.Parse (p [1]))
				: new Dictionary<string, int> ();
		}

		public static int GetInt (string key, int defaultValue) {
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
			// Each SetInt rewrites the whole file at once, unlike Unity, which writes prefs on
			// PlayerPrefs.Save or on quitting.
			if (Engine.prefsFile != null) File.WriteAllLines (Engine.prefsFile, values.Select (p => p.Key + " " + p.Value));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Print (message.ToString ());
		}

		public static void LogError (object message) {
			Engine.Print (message.ToString ());
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				Engine.Print (name + " text " + value);
			}
		}
	}

	public class Image : Behaviour { }
}
