using UnityEngine;
using System;

/// <summary>
/// One hit area of a multi-part boss; reports every collision with its PartId and damage.
/// </summary>
public class GroupCollisionScript : MonoBehaviour {

	public static event Action<Constant.Boss3Parts, float> onBulletHit;
	public Constant.Boss3Parts PartId;
	public float damage = 10;

	void OnCollisionEnter(Collision collision)
	{
		if(onBulletHit != null)
		{
			onBulletHit(PartId, damage);
		}
	}
}
