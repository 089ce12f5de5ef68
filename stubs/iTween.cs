// Stand-in for the iTween library: MoveTo (to a position or along a path of Transforms, world or
// local, linear ease, oncomplete sent by SendMessage), Stop, PutOnPath and Hash. Each move is an
// iTween component on the moved object, advanced by Time.deltaTime in its Update.
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class iTween : MonoBehaviour {

	public enum EaseType { linear }

	// Moves still running, so Stop finds them even before a Destroy has taken effect.
	static List<iTween> running = new List<iTween> ();

	Vector3 from;
	Vector3 to;
	Transform[] path;
	float duration;
	float elapsed;
	bool isLocal;
	EaseType ease = EaseType.linear;
	string onComplete;
	GameObject onCompleteTarget;
	bool done;

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		MoveTo (target, Hash ("position", position, "time", time));
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Stop (target);
		iTween tween = target.AddComponent<iTween> ();
		tween.isLocal = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		tween.duration = args.ContainsKey ("time") ? System.Convert.ToSingle (args ["time"]) : 1f;
		if (args.ContainsKey ("easetype"))
			tween.ease = (EaseType)args ["easetype"];
		tween.path = args ["path"] as Transform[];
		tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
		tween.to = args.ContainsKey ("position") ? (Vector3)args ["position"] : tween.from;
		tween.onComplete = args ["oncomplete"] as string;
		tween.onCompleteTarget = args.ContainsKey ("oncompletetarget") ? (GameObject)args ["oncompletetarget"] : target;
		running.Add (tween);
	}

	public static void Stop (GameObject target) {
		for (int k = running.Count - 1; k >= 0; k--) {
			iTween tween = running [k];
			if (tween == null) {
				running.RemoveAt (k);
			} else if (ReferenceEquals (tween.gameObject, target)) {
				tween.done = true;
				running.RemoveAt (k);
				Destroy (tween);
			}
		}
	}

	public static void PutOnPath (GameObject target, Transform[] path, float percent) {
		if (path == null || path.Length == 0)
			return;
		target.transform.position = PointOnPath (path, percent, false);
	}

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable ();
		for (int k = 0; k + 1 < args.Length; k += 2)
			hash [args [k]] = args [k + 1];
		return hash;
	}

	// Piecewise linear over the points, each segment an equal share: 0 = first point, 1 = last.
	static Vector3 PointOnPath (Transform[] path, float percent, bool local) {
		int last = path.Length - 1;
		float p = Mathf.Clamp01 (percent) * last;
		int index = Mathf.FloorToInt (p);
		if (index >= last)
			return local ? path [last].localPosition : path [last].position;
		Vector3 a = local ? path [index].localPosition : path [index].position;
		Vector3 b = local ? path [index + 1].localPosition : path [index + 1].position;
		return Vector3.Lerp (a, b, p - index);
	}

	static float Ease (EaseType type, float t) {
		return t; // linear, the only ease used
	}

	void Place (float t) {
		Vector3 position = path != null && path.Length > 0 ? PointOnPath (path, t, isLocal) : Vector3.Lerp (from, to, t);
		if (isLocal)
			transform.localPosition = position;
		else
			transform.position = position;
	}

	void Update () {
		if (done)
			return;
		elapsed += Time.deltaTime;
		float percent = duration > 0 ? Mathf.Clamp01 (elapsed / duration) : 1f;
		Place (Ease (ease, percent));
		if (percent < 1f)
			return;
		done = true;
		running.Remove (this);
		Destroy (this);
		if (!string.IsNullOrEmpty (onComplete) && onCompleteTarget != null)
			onCompleteTarget.SendMessage (onComplete);
	}
}
