using UnityEngine;

public class RotationScript : MonoBehaviour {

	public float Speed;
	public Vector3 Axis;
	public Space _Space;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Scaled by deltaTime, so Speed is degrees per second around Axis.
		transform.Rotate(Axis * Speed * Time.deltaTime, _Space);
	}
}
