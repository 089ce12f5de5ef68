using UnityEngine;

public class EnvironmentManager : MonoBehaviour {

	public GameObject _Environment;

	// Use this for initialization
	void Start () {
		// Kept across scene loads so OnLevelWasLoaded can reposition it in each level.
		DontDestroyOnLoad(gameObject);
	}

	// Set the location of the transform as per the location marker.
	// if no locations are found it will move it far below the scene.
	void OnLevelWasLoaded (int level) {
	
		GameObject _LocationMarkers;
		_LocationMarkers = GameObject.FindGameObjectWithTag(Constant.T_ENV_LOCATOR);
		
		if(_LocationMarkers == null)
		{
			// No marker in this level: parks the environment 1000 units below the origin.
			transform.position = new Vector3(0,-1000,0);
		}
		else
		{
			transform.position = _LocationMarkers.transform.position;
		}
	}

	// Will set the _Environment Active and Inactive function will be used from outside.
	public void SetEnvironmentActive(bool flag)
	{
		_Environment.SetActive(flag);
	}
}
