/*
 * Splits a group into its children, each with its own collider and looping RandomMovement. After
 * five seconds, Combine tweens every child back to its recorded start position over combineTime
 * and moves collision to the parent, which then moves as one body. positions is indexed by child
 * order, so the children must stay the same in count and order between Start and Combine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CombinerScript : MonoBehaviour {

	ArrayList positions;
	public float combineTime = 1.0f;

	// Use this for initialization
	void Start () {
		positions = new ArrayList();
		collider.enabled = false;
		for(int i = 0; i < transform.GetChildCount(); i++){
			GameObject temp = transform.GetChild(i).gameObject;
			positions.Add(temp.transform.position);
			temp.collider.enabled = true;
			RandomMovement r = temp.AddComponent<RandomMovement>();
			r.delay = 0f;
			r.time = 1f;
			r.source = GameObject.Find("Source");
			r.i = i;
			r.loop = true;
			

		}
		StartCoroutine(CombineAfterDelay());
		
	}

	IEnumerator CombineAfterDelay()
	{

		yield return new WaitForSeconds(5.0f);
		Combine();

	}

	/**
	 *Combines all children into a main object
	 */
	public void Combine(){
		for(int i = 0; i < transform.GetChildCount(); i++){
			GameObject temp = transform.GetChild(i).gameObject;
			iTween.Stop(temp);
			destroyAllMovementScripts(temp);
			// The child's collider is turned off and the parent's is turned on, so hits land on
			// the parent only.
			iTween.MoveTo(temp, (Vector3)positions[i], combineTime);
			temp.collider.enabled = false;
		}
		this.collider.enabled = true;
		StartCoroutine(StartMoving());
	}

	IEnumerator StartMoving()
	{
		yield return new WaitForSeconds(combineTime);
		RandomMovement ran = this.gameObject.AddComponent<RandomMovement>();
		ran.delay = 0f;
		ran.time = 1f;
		ran.source = GameObject.Find("Source");
		ran.i = 0;
		ran.loop = true;
	}

	private void destroyAllMovementScripts(GameObject obj)
	{
		// Destroy is deferred to the end of the frame, which is why iTween.Stop is called first.
		Destroy(obj.GetComponent<RandomMovement>());
		Destroy(obj.GetComponent<TeleportScript>());

	}
}
