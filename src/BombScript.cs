/*
 * A bomb that explodes on its first collision with anything not tagged as the player. It plays a
 * sound, spawns the particle effect, damages each non-player HealthController within 50 units on
 * layerMask, shakes the camera and destroys its grandparent. Start replaces Damage with the
 * selected bomb's stored attack value.
 */
using UnityEngine;
using System.Collections;


public class BombScript : MonoBehaviour {
	public GameObject particleBoom;
	public float Damage = 70;
	public Vector3 posOffset;
	private LevelActivationScript LevelActivator;

	public bool TriggerFire = false;

	public LayerMask layerMask;
	
	void OnCollisionEnter(Collision collision)
	{
		if(!collision.collider.CompareTag (Constant.TAG_PLAYER))
		{
			Constant.getSoundManager().playSound(Constant.Sounds.PLAYERDROPBOMB);

			GameObject explosionInstance = (GameObject)Instantiate(particleBoom);
			explosionInstance.transform.position = this.transform.position;

			Collider[] hitColliders = Physics.OverlapSphere(transform.position, 50, layerMask);


			foreach (Collider collider in hitColliders) {
				if(!collider.CompareTag (Constant.TAG_PLAYER))
				{
					HealthController healthCon = collider.GetComponent<HealthController>();

					if(healthCon != null)
					{
						print ("Damaging"+collider.name);
						healthCon.getHitWithDamage(Damage);
					}
				}
			}

			FindObjectOfType<CameraShake>().Shake(0.5f);
			// Goes two parents up, so the bomb must sit at least two levels deep in its hierarchy.
			Destroy(gameObject.transform.parent.parent.gameObject);
		}
	}

	// Use this for initialization
	IEnumerator Start () {
		Damage = PlayerPreferenceManager.GetBombAttack(PlayerPreferenceManager.GetSelectedBomb());

		if(TriggerFire)
		{
			rigidbody.isKinematic = false;
			rigidbody.AddRelativeForce(0, 150, 0, ForceMode.Impulse);
			rigidbody.gameObject.AddComponent<ConstantForce>().force = new Vector3(0, -50, 0);
		}
		yield return null;
	}
}
