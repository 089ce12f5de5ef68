// The start: does the host's part. It builds one scene from the game's own components, runs frames through
// the Unity stand-in's Host and prints what they did.
using System;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The new object is active, so AddComponent runs Awake and OnEnable at once. The first Start
	/// call, made by the first Host frame, is the first to see fields that the caller sets
	/// afterwards.
	/// </summary>
	static T Add<T>(string name, string tag = "Untagged") where T : Component
	{
		return new GameObject(name) { tag = tag }.AddComponent<T>();
	}

	static TextMesh Text(string name, string text)
	{
		TextMesh t = Add<TextMesh>(name);
		t.text = text;
		return t;
	}

	static void Main()
	{
		// Starts from an empty scene with no saved preferences and Time.time at zero, so every
		// saved value begins at its default.
		Host.ClearScene();
		FuelManager fuel = Add<FuelManager>("FuelManager");
		FuelButtonScript button = fuel.gameObject.AddComponent<FuelButtonScript>();
		button.bar = new GameObject("Bar").transform;
		button.fuelText = Text("FuelText", "");
		button.timerText = Text("TimerText", "");
		Add<PlayerEntity>("Player", Constant.TAG_PLAYER);
		SoundManagerScript sound = Add<SoundManagerScript>("SoundManager", Constant.TAG_SOUNDMANAGER);
		sound.gameObject.AddComponent<AudioSource>();
		// Sized to the count of Constant.Sounds values so that any sound's int indexes it. Only
		// the bomb-drop entry gets a clip; the rest stay null.
		sound.clips = new AudioClip[Enum.GetValues(typeof(Constant.Sounds)).Length];
		sound.clips[(int)Constant.Sounds.PLAYERDROPBOMB] = new AudioClip { name = "bomb drop" };
		Add<CameraShake>("Camera");
		ScoreCardManager score = Add<ScoreCardManager>("ScoreCard");
		score.ScoreText = Text("ScoreText", "0");

		HealthController enemy = Add<HealthController>("EnemyJeep", Constant.TAGS.ENEMY);
		enemy.health = 40;
		enemy.transform.position = new Vector3(10, 0, 0);
		enemy.gameObject.AddComponent<Collider>();
		Transform carrier = new GameObject("BombCarrier").transform;
		Transform mount = new GameObject("Mount").transform;
		mount.parent = carrier;
		BombScript bomb = Add<BombScript>("Bomb");
		bomb.transform.parent = mount;
		bomb.gameObject.AddComponent<Rigidbody>();
		// An asset-flagged object takes no part in frames. Its clones are named Explosion(Clone),
		// the name looked up below.
		bomb.particleBoom = Host.Prefab("Explosion");
		// All bits set: the mask admits every layer.
		bomb.layerMask = -1;
		Collider ground = Add<Collider>("Ground");

		// 300 frames of 0.1 s each move Time.time from 0 to 30 s.
		Host.Frames(300, 0.1f);
		Console.WriteLine("After 30 s of play: fuel " + button.fuelText.text + ", refilled in " + button.timerText.text);
		FuelManager.UseFuel();
		Host.Frame(0.1f);
		Console.WriteLine("After one level's fuel: " + button.fuelText.text + ", enough to play: " + FuelManager.HasEnoughFuelToPlay());

		Console.WriteLine("Enemy health " + enemy.health + ", bomb damage " + bomb.Damage);
		bomb.SendMessage("OnCollisionEnter", new Collision(ground));
		// Destroy takes effect only at a frame's end, so frames must run before the bomb compares
		// equal to null.
		Host.Frames(10, 0.1f);
		Console.WriteLine("Bomb hit: enemy health " + enemy.health + ", kills " + Constant.EnemyDeathCount + ", sound " + sound.audio.clip.name
			+ ", bomb gone " + (bomb == null) + ", explosion shown " + (GameObject.Find("Explosion(Clone)") != null));
		Console.WriteLine("Score text " + score.ScoreText.text + ", mission cash " + AssemblyCSharp.RewardSystem.GetInstance().GetCashReward(true));

		Host.Broadcast("OnApplicationPause", true);
		Console.WriteLine("Paused with fuel saved at " + PreferenceManager.getFuelValue());
	}
}
