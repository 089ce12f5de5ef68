/*
 * Once every DurationLimit seconds, turns the object to face the direction it moved since the
 * previous check while its AIController reports the player out of range, and otherwise enables the
 * parent BounceObject instead.
 */
using UnityEngine;

public class LookAtMoveDirection : MonoBehaviour {

	private AIController ai;
	private LookAtScript lookscript;
	private Vector3 PrevPos,CurrPos;
	private BounceObject bounceScript;
	private float timeDuration;
	public float DurationLimit = 1;
	// Use this for initialization
	void Start () {
		PrevPos = CurrPos = transform.position;
		lookscript = GetComponentInChildren<LookAtScript>();
		// LookAtScript is disabled here and never re-enabled by this component.
		lookscript.enabled = false;
		ai = GetComponentInChildren<AIController>();
		bounceScript = transform.GetComponentInParent<BounceObject>();
		bounceScript.enabled = false;
	}
	
	// Update is called once per frame
	Quaternion rot;
	void Update () {
		timeDuration += Time.deltaTime;
		if(timeDuration>= DurationLimit)
		{
		// Resetting to zero instead of subtracting drops any time that overshot the limit.
		timeDuration = 0;
		if(ai.PlayerInRange == false)
		{
			if(bounceScript.enabled)
				bounceScript.enabled = false;
			PrevPos = CurrPos;
			CurrPos = transform.position;
			// If the object has not moved, it keeps its facing.
			if(CurrPos != PrevPos)
			{
			rot = Quaternion.LookRotation(CurrPos - PrevPos);
			transform.rotation = Quaternion.Euler(rot.eulerAngles);
			}
		}
		else
		{
			bounceScript.enabled = true;
		}
	}
	}
}
