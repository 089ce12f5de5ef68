using UnityEngine;

/// <summary>
/// This is an empty component. The spawn definitions use it as the type of their prefab field.
/// </summary>
public class EnemyObjectPoolScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
