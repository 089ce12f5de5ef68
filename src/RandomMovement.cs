/*
 * Moves the object through child transforms of source that are named "1", "2" and so on. With
 * useSourceAsPath, MoveToNextPoint builds a Transform path once and Update advances a percentage
 * along it with iTween.PutOnPath. Otherwise MoveToNextPoint tweens to one child at a time; the
 * tween's oncomplete calls Move, which starts MoveToNextPoint again, until the children run out.
 * The boss scripts found on eventsTarget can stop the chain, and SendMessage reports
 * "OnTriggerBoss" and "AnimationEnded".
 */
using UnityEngine;
using System.Collections;

public class RandomMovement : MonoBehaviour {
	public GameObject source;
	public bool loop;
	/// <summary>
	/// Index of the next target; the child it names is i + 1.
	/// </summary>
	public int i;
	public GameObject eventsTarget;
	public bool useSourceAsPath;
	public bool rotateWithPath;
	public float rotationOffset;
	public bool overrideUpdateCallBack;
	private bool isOnPath;
	private float currentPathPercentage;
	private Transform[] path;
	private int pathSize;
	private float lastAngle;
	private bool shouldVibrate;
	public float time = 5;
	public float delay = 1;
	public bool started = true;
	public iTween.EaseType EaseType = iTween.EaseType.linear;
	public bool startFromFirstPoint = true;
	public float rotationTolerance = 180;
	public bool isFirstMove = true;
	public float firstMoveTime = 1;
	private float moveOff = 0.001f;

	void Start () {
		if (startFromFirstPoint) {
			// Snaps the object to child i + 1 and advances i, so the first tween heads for the
			// following child.
			transform.position = source.transform.FindChild ((i + 1).ToString ()).position;
			i++;
		}
		Move ();
	}

	void Update () {
		if (isOnPath) {
			if (currentPathPercentage <= 1) {
				// Example: with time 5 the percentage rises by 0.2 per second, so one pass takes
				// about 5 seconds.
				currentPathPercentage += 1 / time * Time.deltaTime;
				iTween.PutOnPath (gameObject, path, currentPathPercentage);
				if (rotateWithPath) {
					// Picks a path point by truncating percentage × (pathSize − 1); for example,
					// 0.5 with 5 points gives index 2.
					float pathAngle = Constant.getAngle ((Vector2)path [(int)(currentPathPercentage * (pathSize - 1))].position, (Vector2)transform.position);
					// Limits turning to rotationTolerance degrees per second.
					float angle = Mathf.MoveTowardsAngle (lastAngle, Mathf.Rad2Deg * pathAngle, rotationTolerance * Time.deltaTime);
					transform.localRotation = Quaternion.Euler (0, 0, angle + rotationOffset);
					lastAngle = angle;
				}
			} else if (loop) {
				currentPathPercentage = 0;
			} else if (!overrideUpdateCallBack) {
				isOnPath = false;
				// Setting isOnPath to false first makes this message go out once.
				gameObject.SendMessage ("AnimationEnded");
			}
		}
		if (shouldVibrate) {
			transform.Translate (moveOff, 0, 0);
			// Alternating the sign returns the object to its starting x every two frames.
			moveOff *= -1;
		}
	}

	void calculateStartingRotation () {
		float pathAngle = Constant.getAngle ((Vector2)path [(int)(currentPathPercentage * (pathSize - 1))].position, (Vector2)transform.position);
		float angle = Mathf.Rad2Deg * pathAngle;
		transform.localRotation = Quaternion.Euler (0, 0, angle + rotationOffset);
		lastAngle = angle;
	}

	public void Move () {
		// started is true only on the first call, so every later Move, including the tween
		// callbacks, sends OnTriggerBoss.
		if (!started) {
			sendEvent ("OnTriggerBoss");
		} else {
			started = false;
		}

		// If eventsTarget is set but has none of the three boss scripts, no coroutine starts; a
		// script whose isBoss is false disables this component.
		if (eventsTarget != null) {
			if (eventsTarget.GetComponent<BossScript> () != null) {
				if (!eventsTarget.GetComponent<BossScript> ().isBoss) {
					enabled = false;
				} else {
					StartCoroutine (MoveToNextPoint ());
				}
			} else if (eventsTarget.GetComponent<Boss2Script> () != null) {
				if (!eventsTarget.GetComponent<Boss2Script> ().isBoss) {
					enabled = false;
				} else {
					StartCoroutine (MoveToNextPoint ());
				}
			} else if (eventsTarget.GetComponent<Boss3Script> () != null) {
				if (!eventsTarget.GetComponent<Boss3Script> ().isBoss) {
					enabled = false;
				} else {
					StartCoroutine (MoveToNextPoint ());
				}
			}
		} else {
			StartCoroutine (MoveToNextPoint ());
		}
	}

	void sendEvent (string eventMessage) {
		if (eventsTarget != null) {
			eventsTarget.SendMessage (eventMessage);
		}
	}

	IEnumerator MoveToNextPoint () {
		if (useSourceAsPath) {
			if (loop) {
				// In loop mode one extra slot repeats child "1" so that the path closes on itself.
				pathSize = source.transform.childCount + 1;
				path = new Transform[pathSize];
			} else {
				pathSize = source.transform.childCount;
				path = new Transform[pathSize];
			}
			for (int child = 0; child < source.transform.childCount; child++) {
				// Children are looked up by name, "1" to "n", not by hierarchy order.
				path [child] = source.transform.FindChild ((child + 1).ToString ());
			}
			if (loop) {
				path [source.transform.childCount] = source.transform.FindChild ("1");
			}
			calculateStartingRotation ();
			isOnPath = true;
		} else if (i < source.transform.childCount) {
			// Every move after the first waits delay seconds while Update shakes the object.
			if (i != 0) {
				shouldVibrate = true;
				yield return new WaitForSeconds (delay);
				shouldVibrate = false;
			} else {
				yield return new WaitForFixedUpdate ();
			}
			Hashtable hash = new Hashtable ();
			hash.Add ("position", source.transform.FindChild ((i + 1).ToString ()).position);
			hash.Add ("time", isFirstMove ? firstMoveTime : time);
			isFirstMove = false;
			hash.Add ("easetype", EaseType);
			// Calls Move when the tween ends, which chains to the next point.
			hash.Add ("oncomplete", "Move");
			hash.Add ("islocal", false);
			iTween.MoveTo (gameObject, hash);
			i++;
		} else if (loop) {
			yield return new WaitForSeconds (delay);
			// Restarts the chain so that the next tween heads to child "1".
			i = 0;
			Move ();
		} else if (!overrideUpdateCallBack) {
			gameObject.SendMessage ("AnimationEnded");
		}
	}
}
