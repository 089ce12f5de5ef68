/*
 * Holds a public isTurning flag and a RotationYOffsetForTurning value; it has no behaviour.
 */
using UnityEngine;

public class JoystickMovement : MonoBehaviour {

	public bool isTurning;
	public float RotationYOffsetForTurning;
}
