// Replacement for iTween, the tweening library: MoveTo alone, which moves its target to "position"
// over "time" seconds, eased by "easetype", a frame at a time, and then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeOutQuad, easeOutCirc }

	Vector3 from, to;
	float time, elapsed;
	EaseType easetype;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween> ();
		tween.from = target.transform.position;
		tween.to = (Vector3)args ["position"];
		tween.time = (float)args ["time"];
		tween.easetype = (EaseType)args ["easetype"];
	}

	void Update () {
		elapsed += Time.deltaTime;
		float t = Math.Min (elapsed / time, 1f);
		float eased = easetype == EaseType.easeOutQuad ? t * (2f - t) : (float)Math.Sqrt (1f - (t - 1f) * (t - 1f));
		transform.position = Vector3.Lerp (from, to, eased);
		if (t >= 1f) {
			Destroy (this);
		}
	}
}
