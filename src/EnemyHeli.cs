/*
 * Drives a helicopter enemy as one coroutine started in Start: it idles until the player comes
 * within FlightActivateThreshold, climbs above the player, then repeats a turn, fire and charge
 * cycle while its HealthController reports health above zero. Shots go through Fire, which is
 * scheduled with Invoke and fires every turret unless StopFiring has cleared Firing.
 */
using UnityEngine;
using System.Collections;

public class EnemyHeli : MonoBehaviour {
	
	#region public 
	public float LiftSpeed = 10f;
	public float FlightActivateThreshold;
	public Transform Rotor;
	public TurretController[] _Turrets;
	#endregion
	
	#region private
	// player entity reference
	private PlayerEntity _Player;
	
	// heli parent so that to make upwards ang downward motion
	private Transform heliParent;
	private bool LookAtPlayer;
	// to activate or deactivate heli
	bool Firing = true;
	#endregion
	
	
	// Use this for initialization
	void Start () {
		_Player = (PlayerEntity)FindObjectOfType(typeof(PlayerEntity));
		StartCoroutine("FlightBehavior");
	}
	
	IEnumerator FlightBehavior()
	{
		// Checked once a second, so the climb can start up to a second after the player enters
		// range.
		while(Vector3.Distance(transform.position,_Player.transform.position) > FlightActivateThreshold)
		{
			Debug.Log("Distance" + Vector3.Distance(transform.position,_Player.transform.position));
			yield return new WaitForSeconds(1.0f);
		}
		while(transform.position.y < (_Player.transform.position.y + (Random.Range(10f,20f))))
		{
			
			transform.Translate(Vector3.up*LiftSpeed*Time.deltaTime);
			
			yield return new WaitForEndOfFrame();
		}
		while(GetComponent<HealthController>().health >0 )
		{
			float timer = 5f;
			Quaternion targetRotation = Quaternion.LookRotation(new Vector3(_Player.transform.position.x, transform.position.y, _Player.transform.position.z) - transform.position, Vector3.up);
			Quaternion initialRotation = transform.rotation;
			
			while((timer >0))
			{
				timer-=Time.deltaTime;
				// The blend fraction rises from 0 to 1 over five seconds; with 2.5 seconds left it
				// is halfway.
				transform.rotation = Quaternion.Lerp(initialRotation,targetRotation,(5f -  timer)/5.0f);
				yield return new WaitForEndOfFrame();
			}
			Invoke("Fire",Random.Range(0f,3f));
			// The integer overload excludes its maximum, so this waits 3, 4 or 5 seconds.
			yield return new WaitForSeconds(Random.Range(3,6));
			Invoke("Fire",Random.Range(2f,3f));
			timer = 10f;
			while(timer > 0)
			{
				timer-=Time.deltaTime;
				transform.Translate(transform.forward*100*Time.deltaTime,Space.World);
				yield return new WaitForEndOfFrame();
			}
			
	}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	void StopFiring()
	{
		Firing=false;
	}
	
	void Fire()
	{
		if(!Firing)
		{
			return;
		}
		foreach (TurretController turret in _Turrets) {
			turret.fire();
		}
	}
	
}
