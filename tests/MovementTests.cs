/*
 * Drives movement, parallax, rotation and pooling components through the test Host and checks the
 * positions, rotations and enabled flags they leave. Helpers build transforms at local positions
 * and compare vectors within 0.01. Run steps in quarter seconds, so Run(n) advances n/4 s. Path
 * tests build a parent S whose numbered children are the points. Several tests use an AIController
 * child and where a PlayerEntity stands to switch between patrolling and look-at behaviour, so
 * creation order and player distance decide which component ends up enabled.
 */
using System;
using UnityEngine;
using Xunit;

public class MovementTests : GameTest
{
	/// <summary>
	/// Parent is set before localPosition so the coordinates are relative to it; with a null parent
	/// they are world coordinates.
	/// </summary>
	static Transform At(string n, Transform parent, float x, float y, float z = 0)
	{
		var t = new GameObject(n).transform;
		t.parent = parent;
		t.localPosition = new Vector3(x, y, z);
		return t;
	}
	static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got); }
	static void Run(int n) { Host.Frames(n, 0.25f); }
	/// <summary>
	/// Takes flattened x,y pairs and names children 1, 2, 3 in order; e.g. Points(0,0,10,0) gives
	/// child 1 at the origin and child 2 at (10,0).
	/// </summary>
	static Transform Points(params float[] xy)
	{
		var s = At("S", null, 0, 0);
		for (int k = 0; k < xy.Length; k += 2)
			At((k / 2 + 1).ToString(), s, xy[k], xy[k + 1]);
		return s;
	}

	[Fact]
	public void EnvironmentMovesToLocatorOrBelowOnLevelLoad()
	{
		// The manager outlives level loads. It moves onto an object tagged as the environment
		// locator, and is parked at (0,-1000,0) when the loaded level has none. Assert.True(env)
		// uses Unity's bool conversion to check it was not destroyed.
		var env = Add<EnvironmentManager>();
		Run(1);
		Host.LoadLevel(2, () => At("L", null, 5, 6, 7).tag = Constant.T_ENV_LOCATOR);
		Assert.Equal(new Vector3(5, 6, 7), env.transform.position);
		Host.LoadLevel(3, () => { });
		Assert.True(env);
		Assert.Equal(new Vector3(0, -1000, 0), env.transform.position);
	}

	[Fact]
	public void LookAtMoveDirectionFacesMotionOrBouncesNearPlayer()
	{
		// With the player 500 units away, the first frame disables both look-at and bounce. Moving
		// to x 3 turns it to face +x. Bringing the player to x 10 enables bouncing within three
		// frames.
		var m = Add<LookAtMoveDirection>();
		m.DurationLimit = 0.5f;
		var b = m.gameObject.AddComponent<BounceObject>();
		var c = At("C", m.transform, 0, 0);
		var ls = c.gameObject.AddComponent<LookAtScript>();
		c.gameObject.AddComponent<AIController>();
		var p = At("P", null, 500, 0).gameObject.AddComponent<PlayerEntity>();
		Run(1);
		Assert.False(ls.enabled || b.enabled);
		m.transform.position = new Vector3(3, 0, 0);
		Run(1);
		Near(Vector3.right, m.transform.forward);
		p.transform.position = new Vector3(10, 0, 0);
		Run(3);
		Assert.True(b.enabled);
	}

	[Fact]
	public void HoverShipLoopsWaypointsTurningToEach()
	{
		var s = Add<MoveHoverShip>();
		var c = At("C", s.transform, 0, 0);
		var lmd = c.gameObject.AddComponent<LookAtMoveDirection>();
		var ls = c.gameObject.AddComponent<LookAtScript>();
		c.gameObject.AddComponent<AIController>();
		// Waypoints 100 units apart, 2 s per move: 2.25 s reach A facing +x, 2 s more reach B
		// facing +z, 2 s more loop back to A.
		s.Target = new[] { At("A", null, 100, 0), At("B", null, 100, 0, 100) };
		s.moveTimeEach = 2;
		Run(9);
		Assert.False(lmd.enabled || ls.enabled);
		Near(s.Target[0].position, s.transform.position);
		Assert.True(s.transform.forward.x > 0.99f);
		Run(8);
		Near(s.Target[1].position, s.transform.position);
		Assert.True(s.transform.forward.z > 0.99f);
		Run(8);
		Near(s.Target[0].position, s.transform.position);
		// A player placed at the ship's position hands control to the look-at script.
		At("P", null, 100, 0).gameObject.AddComponent<PlayerEntity>();
		Run(1);
		Assert.True(ls.enabled);
	}

	[Fact]
	public void JeepPatrolsBetweenTargets()
	{
		var g = new GameObject("J");
		var agent = g.AddComponent<NavMeshAgent>();
		agent.speed = 40;
		var ls = g.AddComponent<LookAtScript>();
		var j = g.AddComponent<MoveJeep>();
		var ai = At("C", g.transform, 0, 0).gameObject.AddComponent<AIController>();
		// Targets at z ±100, speed 40. The first frame faces the destination, since
		// destination/100 is a unit vector. Over 300 frames it must pass within 40 units of both
		// ends.
		j.Targets = new[] { At("A", null, 0, 0, 100), At("B", null, 0, 0, -100) };
		Run(1);
		Near(agent.destination / 100, g.transform.forward);
		float a = 999, b = 999;
		for (int k = 0; k < 300; k++)
		{
			Run(1);
			a = Math.Min(a, Vector3.Distance(g.transform.position, j.Targets[0].position));
			b = Math.Min(b, Vector3.Distance(g.transform.position, j.Targets[1].position));
		}
		Assert.True(a < 40 && b < 40);
		Assert.False(ls.enabled);
		// Widening the AI range brings the newly added player within reach, which enables the
		// look-at script.
		ai.range = 1e4f;
		Add<PlayerEntity>();
		Run(1);
		Assert.True(ls.enabled);
	}

	[Fact]
	public void RandomMovementTweensPointByPointAndLoops()
	{
		var r = Add<RandomMovement>();
		// The parent sits at y 5, yet the object reaches the points' world y 0, so the tween
		// targets world positions.
		r.transform.parent = At("P", null, 0, 5);
		r.source = Points(0, 0, 10, 0, 10, 10).gameObject;
		r.time = r.delay = 1;
		r.loop = true;
		// Cumulative times of 1, 2.75, 4.75 and 7 s land on points 1, 2, 3 and back on 1, showing
		// both the order and the loop.
		Run(4);
		Near(Vector3.zero, r.transform.position);
		Run(7);
		Near(new Vector3(10, 0, 0), r.transform.position);
		Run(8);
		Near(new Vector3(10, 10, 0), r.transform.position);
		Run(9);
		Near(Vector3.zero, r.transform.position);
	}

	[Fact]
	public void RandomMovementFollowsWholeLoopingPath()
	{
		var r = Add<RandomMovement>();
		r.source = Points(0, 0, 10, 0, 10, 10).gameObject;
		r.useSourceAsPath = r.loop = true;
		r.time = 1;
		// After 0.5 s it is at (10,5), and after 1.75 s at (7.5,0) on the first leg again, so the
		// whole path repeats.
		Run(2);
		Near(new Vector3(10, 5, 0), r.transform.position);
		Run(5);
		Near(new Vector3(7.5f, 0, 0), r.transform.position);
		// Without loop the path is followed once, and AnimationEnded reaches its object exactly
		// once in 2.5 s.
		var once = Add<RandomMovement>();
		once.source = r.source;
		once.useSourceAsPath = true;
		once.time = 1;
		var ends = once.gameObject.AddComponent<EndCounter>();
		Run(10);
		Assert.Equal(1, ends.count);
	}

	/// <summary>
	/// Counts AnimationEnded messages sent to its object.
	/// </summary>
	class EndCounter : MonoBehaviour
	{
		public int count;
		void AnimationEnded() { count++; }
	}

	[Theory]
	[InlineData(typeof(BossScript))]
	[InlineData(typeof(Boss2Script))]
	[InlineData(typeof(Boss3Script))]
	public void RandomMovementStopsForNonBossEventsTarget(Type boss)
	{
		// With a boss script on the events target, 3 s is enough for the mover to disable itself
		// while resting on the first point at the origin.
		var r = Add<RandomMovement>();
		r.source = Points(0, 0, 10, 0).gameObject;
		r.eventsTarget = new GameObject("E");
		r.eventsTarget.AddComponent(boss);
		Run(12);
		Assert.False(r.enabled);
		Near(Vector3.zero, r.transform.position);
	}

	[Fact]
	public void ObjectRidesPathOnceTargetIsLowEnough()
	{
		// The path runs from y 900 down to 500, then across, and the test object is parented to
		// the target's child H. With the target at the origin no tween starts and PutOnPath
		// refuses. Once it is moved to y 700, 1.5 s later the test object is gone and the target
		// rests on the last point, after which PutOnPath accepts.
		var p = Add<iTweenObjectPathScript>();
		p.path = new[] { At("0", null, 0, 900), At("1", null, 0, 500), At("2", null, 100, 500) };
		p.target = new GameObject("T");
		At("H", p.target.transform, 0, 0);
		var o = p.testObject = new GameObject("O");
		Run(2);
		Assert.Equal(p.target.transform.GetChild(0), o.transform.parent);
		Assert.Null(p.target.GetComponent<iTween>());
		Assert.False(p.PutOnPath(new GameObject()));
		p.target.transform.position = new Vector3(0, 700, 0);
		Run(6);
		Assert.True(o == null);
		Near(p.path[2].position, p.target.transform.position);
		Assert.True(p.PutOnPath(new GameObject()));
	}

	[Fact]
	public void ParallaxChainsTilesAndRecyclesLowestToTop()
	{
		var c = Add<ParallaxController>();
		c.speed = new Vector3(0, -10, 0);
		c.resetPosition = -15;
		var a = At("A", c.transform, 0, 0);
		var b = At("B", c.transform, 0, 50);
		At("StichPoint", a, 0, 10);
		At("StichPoint", b, 0, 10);
		// Tiles chain through stitch points 10 above each tile: after 0.5 s A is at -5, so B sits
		// on A's stitch point at 5 instead of its own 45.
		Host.Frame(0.5f);
		Assert.Equal(new Vector3(0, 5, 0), b.position);
		Host.Frames(3, 0.5f);
		// a is moved before b's move this frame
		Assert.Equal(new Vector3(0, 5, 0), a.position);
		Assert.Equal(new Vector3(0, -10, 0), b.position);
	}

	[Fact]
	public void RotatingParallaxPausesSpawningWhileTurning()
	{
		// Turns of 1 s at +10 then -10 degrees per second, then a default def. During each turn
		// spawning is paused and the joystick reports turning, with Y offset -50 for the first and
		// 50 for the second; after 3 s both flags clear.
		var r = Add<ParallaxControllerRotating>();
		r.target = At("T", null, 0, 0);
		r.timeDef = new[] {
			new ParralaxTimeDef { duration = 1, rotationSpeed = new Vector3(0, 10, 0) },
			new ParralaxTimeDef { duration = 1, rotationSpeed = new Vector3(0, -10, 0) },
			new ParralaxTimeDef() };
		var spawn = Add<LevelActivationScript>();
		var joy = Add<JoystickMovement>();
		Run(3);
		Assert.True(spawn.isSpawningPaused && joy.isTurning);
		Assert.Equal(-50, joy.RotationYOffsetForTurning);
		Run(4);
		Assert.True(spawn.isSpawningPaused && joy.isTurning);
		Assert.Equal(50, joy.RotationYOffsetForTurning);
		Run(5);
		Assert.False(spawn.isSpawningPaused || joy.isTurning);
	}

	[Fact]
	public void RotationWakeAndGreyMaterials()
	{
		// 90 degrees per second about forward for 1 s turns +x onto +y. The wake script wakes a
		// body put to sleep one frame earlier. TurnMatBlack greys its renderer's materials to 165,
		// yet the material shared with another renderer stays white.
		var r = Add<RotationScript>();
		r.Axis = Vector3.forward;
		r.Speed = 90;
		var rb = Add<RigidBodyWakeScript>().gameObject.AddComponent<Rigidbody>();
		var m = Add<MeshRenderer>();
		var shared = new Material();
		m.materials = new[] { new Material(), shared };
		m.gameObject.AddComponent<TurnMatBlack>();
		Add<MeshRenderer>().materials = new[] { shared };
		Host.Frame(0.5f);
		rb.Sleep();
		Host.Frame(0.5f);
		Near(Vector3.up, r.transform.rotation * Vector3.right);
		Assert.False(rb.IsSleeping());
		Assert.All(m.materials, x => Assert.Equal((Color)new Color32(165, 165, 165, 255), x.color));
		Assert.Equal(Color.white, shared.color);
	}

	[Fact]
	public void PoolSpawnReusesRecycledInstance()
	{
		// A recycled instance stays pooled (count 1), and the next Spawn returns it active at the
		// origin with identity rotation; with the pool empty again, a further Spawn makes a new
		// instance.
		var p = Host.Prefab("P").AddComponent<Rigidbody>();
		p.CreatePool();
		var a = p.Spawn(Vector3.one, Quaternion.Euler(0, 90, 0));
		a.Recycle();
		Assert.Equal(1, ObjectPoolExtensions.Count(p));
		var b = p.Spawn();
		Assert.Same(a, b);
		Assert.True(b.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, b.transform.position);
		Assert.Equal(Quaternion.identity, b.transform.rotation);
		Assert.NotSame(a, p.Spawn(Vector3.up));
		Assert.Equal(0, ObjectPoolExtensions.Count(p));
	}
}
