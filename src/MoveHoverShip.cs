using UnityEngine;

public class MoveHoverShip : MonoBehaviour {

	public Transform[] Target;		//the targets that hover ship should go towards
	public float moveTimeEach = 4.0f;

	private Quaternion targetRotation;
	private AIController ai;
	private LookAtScript lookscript;
	private int i;

	// Use this for initialization
	void Start () {
		// Disables the other heading script so only this one drives rotation.
		GetComponentInChildren<LookAtMoveDirection>().enabled = false;
		lookscript = GetComponentInChildren<LookAtScript>();
		ai = GetComponentInChildren<AIController>();
		MoveShipLoop();
	}
	
	// Update is called once per frame
	void Update () {
		if(ai.PlayerInRange == false)
		{
			if(lookscript.enabled == true)
			{
				lookscript.enabled = false;
			}
			// Eases toward the waypoint facing at a rate of 2 per second rather than over a fixed
			// time.
			transform.rotation = Quaternion.Lerp(transform.rotation,targetRotation,Time.deltaTime * 2.0f);
		}
		else
		{
			//to avoid calling this in every update because it is already false because of move forward at the start
			if(lookscript)
			{
				if(lookscript.enabled == false)
				{
					lookscript.enabled = true;
				}
			}
		}
	}

	void MoveShipLoop()
	{
		// Facing is computed once per leg from the position at the moment it starts.
		targetRotation = Quaternion.LookRotation(Target[i].position - transform.position, transform.up);
		LeanTween.move(gameObject, Target[i].position, moveTimeEach).setEase(LeanTweenType.easeInOutSine)
			.setOnComplete( (obj) => {
			// Wraps from the last waypoint to the first, looping forever; Target must not be
			// empty.
			i = (i+1) % Target.Length;
            // Each leg's completion schedules the next, so only one tween runs at a time.
            MoveShipLoop();
        });
	}

}
