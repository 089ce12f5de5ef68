/*
 * Only a public isBoss flag on a component, with no methods.
 */
using UnityEngine;

public class Boss3Script : MonoBehaviour {

	public bool isBoss;
}
