/*
 * fire spawns a copy of the bullet object at this object's position and rotation.
 */
using UnityEngine;

public class TurretController : MonoBehaviour {

	public GameObject bullet;

	public void fire()
	{
		Instantiate(bullet, transform.position, transform.rotation);
	}
}
