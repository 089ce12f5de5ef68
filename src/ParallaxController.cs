/*
 * Scrolls the children of this object as an endless strip. Start lines them up end to end, placing
 * each child at the previous child's StichPoint. Update moves each child by speed per second and
 * recycles any child whose local y falls below resetPosition.
 */
using UnityEngine;

public class ParallaxController : MonoBehaviour {
	
	public Vector3 speed = Vector3.one;
	public float resetPosition;
	
	private Transform[] children;
	private int size;
	
	// Use this for initialization
	void Start () {
		size = transform.childCount;
		children = new Transform[size];
		Vector3 lastImageChild = Vector3.zero;
		bool isFirst = true;
		for (int i = 0; i < size; i++)
		{
			children[i] = transform.GetChild(i);
			if(!isFirst)
			{
				children[i].transform.position = lastImageChild;
			}
			isFirst = false;
			lastImageChild = children[i].FindChild("StichPoint").transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		for (int i = 0; i < size; i++)
		{
			children[i].Translate(speed*Time.deltaTime);
			
			if(children[i].localPosition.y < resetPosition)
			{
				reset(children[i]);	
			}
		}		
	}
	
	void reset(Transform child)
	{	
		// Picks the StichPoint with the greatest world y among all children, so the recycled child
		// is stacked on top.
		Vector3 transToReposition = children[0].FindChild("StichPoint").position;
		for (int i = 0; i < size; i++)
		{
			Vector3 childPos = children[i].FindChild("StichPoint").position;
			if(childPos.y > transToReposition.y)
			{
				transToReposition = childPos;
			}
		}
		child.transform.position = transToReposition;
	}
}
