using UnityEngine;

public class AIController : MonoBehaviour {

	public float range = 50;

	// True while the player is within range of this object.
	public bool PlayerInRange {
		get {
			PlayerEntity player = FindObjectOfType<PlayerEntity>();
			return player != null && Vector3.Distance(transform.position, player.transform.position) <= range;
		}
	}
}
