// Stand-in for the LeanTween library: move(GameObject, to, time) returning an LTDescr with setEase
// (easeInOutSine) and setOnComplete. Each move is a LeanTween component on the moved object that
// drives its LTDescr by Time.deltaTime and removes itself when the move ends.
using UnityEngine;
using System;

public enum LeanTweenType { easeInOutSine }

public class LTDescr {
	public GameObject target;
	public Vector3 from;
	public Vector3 to;
	public float time;
	public float passed;
	public LeanTweenType? ease;	// none set: linear
	public Action<object> onComplete;

	public LTDescr setEase (LeanTweenType type) {
		ease = type;
		return this;
	}

	public LTDescr setOnComplete (Action<object> action) {
		onComplete = action;
		return this;
	}

	public float Eased (float t) {
		if (ease == LeanTweenType.easeInOutSine)
			return -(Mathf.Cos (Mathf.PI * t) - 1f) / 2f;
		return t;
	}
}

public class LeanTween : MonoBehaviour {

	LTDescr descr;
	bool done;

	public static LTDescr move (GameObject target, Vector3 to, float time) {
		LTDescr d = new LTDescr ();
		d.target = target;
		d.from = target.transform.position;
		d.to = to;
		d.time = time;
		target.AddComponent<LeanTween> ().descr = d;
		return d;
	}

	void Update () {
		if (done || descr == null)
			return;
		descr.passed += Time.deltaTime;
		float t = descr.time > 0 ? Mathf.Clamp01 (descr.passed / descr.time) : 1f;
		transform.position = Vector3.Lerp (descr.from, descr.to, descr.Eased (t));
		if (t < 1f)
			return;
		// This move is finished and gone before the callback, which may start the next one.
		done = true;
		Destroy (this);
		if (descr.onComplete != null)
			descr.onComplete (null);
	}
}
