using UnityEngine;
using AssemblyCSharp;

public class HealthController : MonoBehaviour {

	public float health = 100;

	public void getHitWithDamage(float damage)
	{
		// Already dead: the kill was counted once.
		if(health <= 0)
			return;
		health -= damage;
		if(health <= 0)
		{
			Constant.EnemyDeathCount++;
			Scorecard.GetInstance().AddScore(1);
		}
	}
}
