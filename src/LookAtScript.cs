using UnityEngine;

public class LookAtScript : MonoBehaviour {

	private PlayerEntity player;

	void Start () {
		player = FindObjectOfType<PlayerEntity>();
	}

	// Faces the player every frame while enabled.
	void Update () {
		if(player)
			transform.LookAt(player.transform.position);
	}
}
