using UnityEngine;

public class AirCraftExplosion : MonoBehaviour {

	public GameObject explosionPrefab;
	
	private bool damaged=false;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// enable the explosion after 1 second, apply the damage and disable the explosion after 4 seconds
	public void activateExplosion(HealthController hcEnemy,float damage)
	{
		// Ignores repeat calls while an explosion is pending or shown; the flag clears only in
		// disableExplosion.
		if(!explosionPrefab.activeInHierarchy && !damaged)
		{
			damaged=true;
			hc=hcEnemy;
			pendingDamage=damage;
			
			// Damage lands at 1 s and the effect hides at 4 s, so it shows for 3 s.
			Invoke("enableExplosion",1);
			Invoke("disableExplosion",4); //disable the explosion after 4 seconds
		}
		
	}
	#region PRIVATE_FUNCTIONS
	public void enableExplosion()
	{
		explosionPrefab.SetActive(true);
		// Skips damage if the target was destroyed during the delay.
		if(hc)
		{
			hc.getHitWithDamage(pendingDamage);
		}
	}
	public void disableExplosion()
	{
		damaged=false;
		explosionPrefab.SetActive(false);
	}
	#endregion
	
	#region PRIVATE_VARIABLES
	HealthController hc;
	float pendingDamage;
	#endregion
}
