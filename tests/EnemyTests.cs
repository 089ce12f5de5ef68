/*
 * Drives enemy scripts through built scenes and checks what they visibly do. Each test builds
 * GameObjects with Add<T> and Child, advances time with Host.Frame or Host.Frames, then asserts on
 * positions, health, enabled flags and clones looked up by name. Position checks rely on Vector3's
 * == with its 1e-5 distance tolerance. The boss test hooks a static event and unhooks it in
 * finally, so its counter never outlives the test.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
	/// <summary>
	/// The parent is set before localPosition, so local is an offset from the parent; a null
	/// parent, as for the hover ship's target, leaves a root object.
	/// </summary>
	static GameObject Child(Transform parent, string name, Vector3 local)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = local;
		return g;
	}

	static int Count<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType(typeof(T)).Length; }

	// 0 hover ship, 1 hover ship with MoveHoverShip, 2 EnemyShip1
	[Theory, InlineData(0), InlineData(1), InlineData(2)]
	public void DormantShipStartsMovingOnceDeathOfTargetDies(int kind)
	{
		var d = Add<HealthController>();
		var a = Add<ActivationScript>("Ship");
		var s = a.transform;
		a.ActivateOnDeath = true;
		a.DeathOf = d;
		Behaviour on, r = null, b = null;
		if (kind == 2)
		{
			a.Type = ActivationScript.EnemyType.EnemyShip1;
			on = s.gameObject.AddComponent<ShipMovement>();
		}
		else
		{
			var rs = s.gameObject.AddComponent<RotationScript>();
			rs.Speed = 90;
			rs.Axis = Vector3.up;
			var c = Child(s, "C", Vector3.zero);
			on = r = rs;
			b = c.AddComponent<BounceObject>();
			if (kind == 1)
			{
				c.AddComponent<LookAtMoveDirection>();
				c.AddComponent<LookAtScript>();
				c.AddComponent<AIController>();
				var m = s.gameObject.AddComponent<MoveHoverShip>();
				m.enabled = false;
				m.Target = new[] { Child(null, "T", new Vector3(0, 0, 100)).transform };
				on = m;
			}
		}
		// A point 9 units ahead changes whether the ship moves or turns, so one check catches
		// both; a 90-degree turn in place shifts it by about 12.7 units.
		Func<Vector3> st = () => s.position + 9 * s.forward;
		var v = st();
		Host.Frames(10, 0.1f);
		Assert.False(on.enabled);
		Assert.Equal(v, st());
		d.health = 0;
		Host.Frames(5, 0.1f);
		Assert.True(on.enabled);
		Assert.NotEqual(v, st());
		// Kind 0 expects the bounce still running after activation; kind 1 expects RotationScript
		// and BounceObject both off once MoveHoverShip is on.
		if (kind == 0)
			Assert.True(b.enabled);
		if (kind == 1)
			Assert.False(r.enabled || b.enabled);
	}

	[Fact]
	public void ExplosionShowsAndDamagesAfterOneSecondHidesAtFourIgnoringRepeats()
	{
		// With h starting at 100, a request at 0 s plus a repeat at 0.5 s give one hit at 1.0 s
		// (100 to 70). A request at 1.0 s while shown changes nothing through 3.5 s. The object
		// hides at 4.0 s, and a later request hits again one second on (70 to 40).
		var x = Add<AirCraftExplosion>();
		var e = x.explosionPrefab = new GameObject("E");
		e.SetActive(false);
		var h = Add<HealthController>();
		x.activateExplosion(h, 30);
		Host.Frame(0.5f);
		Assert.False(e.activeSelf || h.health < 100);
		x.activateExplosion(h, 30);
		Host.Frame(0.5f);
		Assert.True(e.activeSelf);
		Assert.Equal(70, h.health);
		x.activateExplosion(h, 30);
		Host.Frames(5, 0.5f);
		Assert.True(e.activeSelf);
		Assert.Equal(70, h.health);
		Host.Frame(0.5f);
		Assert.False(e.activeSelf);
		x.activateExplosion(h, 30);
		Host.Frames(2, 0.5f);
		Assert.Equal(40, h.health);
	}

	[Fact]
	public void BombIgnoresPlayerThenBlastsNonPlayersInRange()
	{
		var sm = Add<SoundManagerScript>();
		sm.tag = Constant.TAG_SOUNDMANAGER;
		var au = sm.gameObject.AddComponent<AudioSource>();
		int k = (int)Constant.Sounds.PLAYERDROPBOMB;
		sm.clips = new AudioClip[k + 1];
		sm.clips[k] = new AudioClip();
		var cam = Add<CameraShake>();
		var rest = new Vector3(0, 10, -10);
		cam.transform.localPosition = rest;
		// The bomb sits at zero offset two levels below gp (gp, P, B), so the Boom clone is
		// expected at gp's position and gp destroyed; layerMask -1 sets every bit, so every layer
		// passes.
		Func<GameObject, BombScript> b = gp =>
		{
			var s = Child(Child(gp.transform, "P", Vector3.zero).transform, "B", Vector3.zero).AddComponent<BombScript>();
			s.particleBoom = Host.Prefab("Boom");
			s.layerMask = -1;
			return s;
		};
		var g = new GameObject("G");
		g.transform.position = new Vector3(5, 0, 0);
		var bomb = b(g);
		var second = b(new GameObject("G2"));
		Func<string, float, HealthController> t = (tag, px) =>
		{
			var h = Add<HealthController>();
			h.tag = tag;
			h.gameObject.AddComponent<Collider>();
			h.transform.position = new Vector3(px, 0, 0);
			return h;
		};
		// With the bomb at x = 5, near is 45 away and far 55 away, so the blast reach lies between
		// them; the player, at distance 0, must take no damage.
		var near = t("Untagged", 50);
		var far = t("Untagged", 60);
		var pl = t(Constant.TAG_PLAYER, 5);
		Host.Frame(0.1f);
		bomb.SendMessage("OnCollisionEnter", new Collision(pl.collider));
		Host.Frame(0.1f);
		Assert.True(g && near.health == 100 && !au.isPlaying && GameObject.Find("Boom(Clone)") == null);
		// A non-player sets it off even when out of blast range, and the shake is checked before
		// any frame runs.
		bomb.SendMessage("OnCollisionEnter", new Collision(far.collider));
		Assert.NotEqual(Vector3.zero, cam.transform.localPosition);
		Host.Frame(0.1f);
		Assert.True(au.isPlaying && au.clip == sm.clips[k]);
		Assert.Equal(g.transform.position, GameObject.Find("Boom(Clone)").transform.position);
		Assert.Equal(new[] { 50f, 100, 100 }, new[] { near.health, far.health, pl.health });
		Assert.True(g == null);
		Host.Frame(0.15f);
		second.SendMessage("OnCollisionEnter", new Collision(far.collider));
		Host.Frames(10, 0.1f);
		Assert.Equal(rest, cam.transform.localPosition);
	}

	[Fact]
	public void BossPartLosesHealthOnItsHitsAndHidesWhenDeathAnimationEnds()
	{
		// n counts raises of the static onPartDestroyedEvent.
		int n = 0;
		Action f = () => n++;
		CollisionParentScript.onPartDestroyedEvent += f;
		try
		{
			var p = Add<CollisionParentScript>();
			p.PartId = Constant.Boss3Parts.LeftClaw;
			p.BASE_HEALTH = 100;
			// Under the stub's floor(clipTime * fps), frame 0 is reached at once and frame 1
			// ("AnimationEnded") after 0.1 s of clip time.
			var an = p.deathAnimation = Host.Prefab("A").AddComponent<tk2dSpriteAnimator>();
			an.clip = new tk2dSpriteAnimationClip { fps = 10, frames = new[] {
				new tk2dSpriteAnimationFrame { eventInfo = "X", triggerEvent = true },
				new tk2dSpriteAnimationFrame { eventInfo = "AnimationEnded", triggerEvent = true } } };
			Func<Constant.Boss3Parts, float, GameObject> gc = (id, dmg) =>
			{
				var g = Add<GroupCollisionScript>();
				g.PartId = id;
				g.damage = dmg;
				return g.gameObject;
			};
			var left = gc(Constant.Boss3Parts.LeftClaw, 150);
			var right = gc(Constant.Boss3Parts.RightClaw, 1000);
			Host.Frame(0.01f);
			Action<GameObject> hit = g => g.SendMessage("OnCollisionEnter", new Collision(null));
			hit(right);
			hit(left);
			// The right claw's 1000 damage must not touch this LeftClaw part, and one left hit is
			// not yet fatal. The second left hit raises the event once and makes one animator; a
			// third raises nothing.
			Assert.Equal(0, n + Count<tk2dSpriteAnimator>());
			hit(left);
			Assert.Equal(1, n);
			Assert.Equal(1, Count<tk2dSpriteAnimator>());
			hit(left);
			Assert.Equal(1, n);
			Host.Frame(0.05f);
			Assert.True(p.gameObject.activeSelf);
			Host.Frame(0.1f);
			Assert.False(p.gameObject.activeSelf);
			Assert.Equal(0, Count<tk2dSpriteAnimator>());
		}
		finally
		{
			CollisionParentScript.onPartDestroyedEvent -= f;
		}
	}

	[Fact]
	public void CombinerSplitsChildrenThenRegroupsThemAndMovesAsOne()
	{
		var src = new GameObject("Source");
		Child(src.transform, "1", new Vector3(10, 0, 0));
		Child(src.transform, "2", new Vector3(0, 10, 0));
		var cb = Add<CombinerScript>();
		var pc = cb.gameObject.AddComponent<Collider>();
		var k = new[] { Child(cb.transform, "a", new Vector3(-1, 0, 0)), Child(cb.transform, "b", new Vector3(1, 0, 0)) };
		foreach (var c in k)
			c.AddComponent<Collider>().enabled = false;
		Host.Frames(4, 0.5f);
		Assert.False(pc.enabled);
		for (int i = 0; i < 2; i++)
			Assert.True(k[i].collider.enabled && k[i].GetComponent<RandomMovement>() && k[i].transform.position != new Vector3(2 * i - 1, 0, 0));
		// At 6 s the parent collider is back on without RandomMovement; at 6.5 s the combiner gets
		// one and the children are back at x = -1 and 1, colliders off.
		Host.Frames(8, 0.5f);
		Assert.True(pc.enabled && !cb.GetComponent<RandomMovement>());
		Host.Frame(0.5f);
		Assert.True(cb.GetComponent<RandomMovement>());
		for (int i = 0; i < 2; i++)
		{
			Assert.False(k[i].collider.enabled || k[i].GetComponent<RandomMovement>());
			Assert.Equal(new Vector3(2 * i - 1, 0, 0), k[i].transform.position);
		}
	}

	[Fact]
	public void HeliClimbsWhenPlayerNearTurnsToItAndFires()
	{
		var pl = Add<PlayerEntity>();
		var h = Add<EnemyHeli>();
		var s = h.transform;
		h.gameObject.AddComponent<HealthController>();
		s.position = new Vector3(100, 0, 0);
		h.FlightActivateThreshold = 50;
		var tu = Child(s, "T", new Vector3(0, -2, 0)).AddComponent<TurretController>();
		tu.bullet = Host.Prefab("Bu");
		h._Turrets = new[] { tu };
		Host.Frames(30, 0.1f);
		Assert.Equal(new Vector3(100, 0, 0), s.position);
		pl.transform.position = new Vector3(60, 0, 0);
		float y;
		int n = 0;
		// Steps single frames until the height stops changing after leaving 0, giving up after 50;
		// y ends as the settled height.
		do { y = s.position.y; Host.Frame(0.1f); } while ((s.position.y != y || y == 0) && ++n < 50);
		Assert.InRange(y, 10, 21);
		var at = s.position;
		Host.Frames(20, 0.1f);
		Assert.InRange(s.forward.x, -0.9f, -0.1f);
		Assert.Null(GameObject.Find("Bu(Clone)"));
		Host.Frames(70, 0.1f);
		Assert.True(s.forward.x < -0.99f && s.position.y == y);
		// The turret offset points straight down, so turning about y leaves it at at + (0, -2, 0),
		// where the bullet must appear.
		Assert.Equal(at + new Vector3(0, -2, 0), GameObject.Find("Bu(Clone)").transform.position);
	}
}
