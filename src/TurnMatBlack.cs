using UnityEngine;

public class TurnMatBlack : MonoBehaviour {

	private MeshRenderer rend;
	// Use this for initialization
	void Start () {
		// Reading materials gives this renderer its own copies, so the 165/255 grey leaves shared
		// materials unchanged.
		rend = GetComponent<MeshRenderer>();

		//Iterate through your materials
		for(int i = 0, length = rend.materials.Length; i<length; i++) {
			//apply changes to materials
			rend.materials[i].color = new Color32(165,165,165,255);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
