/*
 * Carries one object at a time along a fixed iTween path. PutOnPath parents the object under
 * target's first child, snaps target to the first path point and waits until target's y is no more
 * than minYLimit before starting a linear MoveTo. While target moves, Update turns it toward its
 * travel direction. The completion callback frees the slot and destroys the first child of that
 * holder.
 */
using UnityEngine;
using System.Collections;

public class iTweenObjectPathScript : MonoBehaviour {

	public Transform[] path;
	public GameObject target;
	
	public float time = 1f;
	Vector2 lastPos = Vector2.zero;
	float lastAngle;
	public float rotationTolerance = 180f;

	public int fixedIterations = 5;
	int currentIteration;

	public float minYLimit = 800f;
	public float minXLimit = 480f;

	bool isOnPath = false;
	bool isOccupied = false;

	public GameObject testObject;

	// Use this for initialization
	void Start () {
		PutOnPath(testObject);
	}

	public bool PutOnPath(GameObject obj)
	{
		// Returns false with no change while an object is still on the path.
		if(isOccupied)
		{
			return false;
		}
		target.transform.position = path[0].position;
		obj.transform.parent = target.transform.GetChild(0);
		obj.transform.localPosition = Vector3.zero;
		isOccupied = true;
		StartCoroutine(waitTillStartPos());
			
		return true;
	}

	IEnumerator waitTillStartPos() {
		while(target.transform.position.y > minYLimit)
		{
			yield return null;
		}

		StartMovement();
		yield break;
	}

	private void PathCompleted()
	{
		isOnPath = false;
		isOccupied = false;
		Destroy (target.transform.GetChild (0).transform.GetChild (0).gameObject);
	}
	
	void Update()
	{
		if(isOnPath)
		{
			Vector2 currentPos = new Vector2(target.transform.position.x,target.transform.position.y);
			float angle = Constant.getAngle(currentPos, lastPos); 
			float calcAngle;

			// For the first fixedIterations frames, target snaps straight to the heading. After
			// that it turns at most rotationTolerance degrees per second, so 180 at 60 fps gives 3
			// degrees a frame.
			if(currentIteration < fixedIterations)
			{
				currentIteration++;
				calcAngle = Mathf.Rad2Deg*angle;
				target.transform.localRotation = Quaternion.Euler(0,0,calcAngle);
			}
			else
			{
				calcAngle = Mathf.MoveTowardsAngle(lastAngle,Mathf.Rad2Deg*angle,rotationTolerance*Time.deltaTime);
				target.transform.localRotation = Quaternion.Euler(0,0,calcAngle);
			}

			lastPos = currentPos;
			lastAngle = calcAngle;
		}
	}

	private void StartMovement()
	{
		isOnPath = true;
		currentIteration = 0;
		iTween.MoveTo(target, iTween.Hash("path",path,"time",time,"easetype",iTween.EaseType.linear,"islocal",false,"oncomplete","PathCompleted","oncompletetarget",this.gameObject));
	}
}
