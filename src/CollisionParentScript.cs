/*
 * Tracks health for one boss part and, when the health runs out, plays a pooled death effect and
 * raises a static event once. Every instance listens to GroupCollisionScript.onBulletHit and keeps
 * only the hits whose id matches its PartId. When the effect reaches its AnimationEnded frame, the
 * effect is hidden along with either ChildObject or, if that is unset, Tail and this object.
 */
using UnityEngine;
using System;

public class CollisionParentScript : MonoBehaviour {

	public static event Action onPartDestroyedEvent;
	public Constant.Boss3Parts PartId;
	public float BASE_HEALTH;
	private float CurrentHealth;
	[SerializeField]
	private GameObject ChildObject;
	[SerializeField]
	private GameObject Tail;
	public tk2dSpriteAnimator deathAnimation;

	public Vector3 blastOffet;

	bool onDestroyedCalled = false;

	void Start () {
		ObjectPool.CreatePool(deathAnimation);
		// Part health adds the level's boss health to the part's own base. For example,
		// BASE_HEALTH 50 at level 3 gives 50 + 400 = 450.
		CurrentHealth = BASE_HEALTH + Constant.getBossHealth(Constant.CURRENT_LVL);
		GroupCollisionScript.onBulletHit += onPartHit;
	}

	public void onPartHit(Constant.Boss3Parts id,float damage)
	{
		if(this.PartId == id)
		{
			CurrentHealth -= damage;
			if(CurrentHealth <= 0)
			{
				print ("destroy boss");
				// The effect only plays when something subscribes to onPartDestroyedEvent. The
				// spawn is not guarded by onDestroyedCalled, so each further hit at zero health
				// spawns another effect.
				if(onPartDestroyedEvent != null)
				{
					if(this.deathAnimation != null)
					{
						var anim = getDeathAnimation();
						anim.AnimationEventTriggered = HandleAnimationEvent;
						anim.PlayFrom(0);
					}
					
					if(!onDestroyedCalled)
					{
						onDestroyedCalled = true;
						onPartDestroyedEvent();
					}
				}
				else
				{
					print ("is null");
				}
				
			}
		}
	}
	
	public tk2dSpriteAnimator getDeathAnimation()
	{
		var eff = ObjectPool.Spawn(deathAnimation, gameObject.transform.position + this.blastOffet); 
		return eff;
	}
	
	private void HandleAnimationEvent(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameNo)
	{
		tk2dSpriteAnimationFrame frame = clip.GetFrame(frameNo);
		if (frame.eventInfo.Equals("AnimationEnded"))
		{
			animator.gameObject.SetActive(false);
			if(this.ChildObject != null)
			{
				this.ChildObject.SetActive(false);
			}
			else
			{
				if(this.Tail != null)
					{
					this.Tail.SetActive(false);
				}
				this.gameObject.SetActive(false);
			}
		}
	}
	void OnDestroy()
	{
		// The event is static, so without this line it would keep calling a destroyed component.
		GroupCollisionScript.onBulletHit -= onPartHit;
	}
}
