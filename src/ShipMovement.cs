using UnityEngine;

public class ShipMovement : MonoBehaviour {

	public float speed = 10f;

	// Moves forward while enabled.
	void Update () {
		transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}
}
