using UnityEngine;
using System.Collections;

public class ActivationScript : MonoBehaviour {

	public enum EnemyType
	{
		HoverShip,
		EnemyShip1,
	};
	#region public 
	public bool ActivateOnDeath;
	public HealthController DeathOf;
	public EnemyType Type;
	#endregion

	#region private
	#endregion
	// Use this for initialization
	void Start () {
		// Both enemy types start with movement disabled; only the death coroutine turns them back
		// on.
		if(Type == EnemyType.HoverShip) {
			DeactivateHover();
		}

		if(Type == EnemyType.EnemyShip1) {
			DeactivateShip();
		}
		if(ActivateOnDeath) {
			// Started by name, so this string must match the coroutine's method name exactly.
			StartCoroutine("ActivateAfterDeath");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// Coroutine to activate ship after deactivate ship health becomes 0
	IEnumerator ActivateAfterDeath()
	{
		// Polls every 0.1 s; DeathOf must be assigned whenever ActivateOnDeath is set.
		while(DeathOf.health > 0)
		{
			yield return new WaitForSeconds(0.1f);
		}
		if(Type == EnemyType.HoverShip)
		{
			ActivateHover();
		}
		else if(Type == EnemyType.EnemyShip1)
		{
			ActivateShip();
		}
	}

	// Sets all the components of the HoverShip to in active
	void DeactivateHover()
	{
		transform.GetComponent<RotationScript>().enabled = false;
		transform.GetComponentInChildren<BounceObject>().enabled = false;
	}

	// Activates all the components of HoverShip
	void ActivateHover()
	{
		MoveHoverShip _Hover;
		_Hover = GetComponent<MoveHoverShip>();
		// When a MoveHoverShip is present it takes over, and Rotate and BounceObject stay
		// disabled.
		if(_Hover)
		{
			_Hover.enabled = true;
		}
		else
		{
			transform.GetComponent<RotationScript>().enabled = true;
			transform.GetComponentInChildren<BounceObject>().enabled = true;
		}
	}

	// Sets all the components of the EnemyShip to Inactive
	void DeactivateShip()
	{
		transform.GetComponent<ShipMovement>().enabled = false;
	}

	// Activates all the components of the EnemyShip
	void ActivateShip()
	{
		transform.GetComponent<ShipMovement>().enabled = true;
	}
}
