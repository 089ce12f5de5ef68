/*
 * A bare component with a public isBoss flag and nothing else.
 */
using UnityEngine;

public class BossScript : MonoBehaviour {

	public bool isBoss;
}
