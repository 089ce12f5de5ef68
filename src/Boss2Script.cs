/*
 * A component holding only a public isBoss flag; it has no behaviour.
 */
using UnityEngine;

public class Boss2Script : MonoBehaviour {

	public bool isBoss;
}
