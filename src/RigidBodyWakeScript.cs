using UnityEngine;

/// <summary>
/// Wakes the rigidbody every frame so it keeps reacting to collisions.
/// </summary>
public class RigidBodyWakeScript : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		// 원초적이지만 강력한 해결책
		gameObject.rigidbody.WakeUp();
	}
}
