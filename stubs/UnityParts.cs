// Stand-in for Unity (UnityEngine): the plain engine parts the scripts touch. They keep their state and do no
// physics, rendering or sound; the Android classes record each call in Host.androidCalls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		bool sleeping;
		/// A relative impulse on a body of mass 1 changes its velocity; there is no simulation.
		public void AddRelativeForce(float x, float y, float z, ForceMode mode) { velocity += transform.rotation * new Vector3(x, y, z); }
		public void WakeUp() { sleeping = false; }
		public void Sleep() { sleeping = true; }
		public bool IsSleeping() { return sleeping; }
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public Collision(Collider other) { collider = other; }
		public Collider collider { get; private set; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		/// The enabled colliders within the radius, on the mask's layers.
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			// Distance is taken to each collider's transform position, so collider size and shape
			// never count; Unity instead tests whether the collider's volume touches the sphere.
			return Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>()
				.Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.transform.position, position) <= radius)
				.ToArray();
		}
	}

	/// Moves straight toward its destination at its speed each frame.
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public Vector3 destination;
		bool hasPath;
		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}
		void Update()
		{
			// Only the position changes: unlike Unity's agent, which by default accelerates and
			// turns toward its heading, this one never rotates the transform and has no
			// acceleration.
			if (hasPath)
				transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }
		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Component
	{
		Material[] assigned = new Material[0];
		bool ownCopies;

		/// Reading gives this renderer its own copy of each material, made once.
		public Material[] materials
		{
			get
			{
				if(!ownCopies)
				{
					assigned = Array.ConvertAll(assigned, m => new Material { color = m.color });
					ownCopies = true;
				}
				return assigned;
			}
			set { assigned = value; ownCopies = false; }
		}
	}

	/// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		internal AndroidJavaObject(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName)
		{
			Host.androidCalls.Add(className + "." + fieldName);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
		}
		public void CallStatic(string methodName, params object[] args)
		{
			Host.androidCalls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread()
		{
			Host.androidCalls.Add("AndroidJNI.AttachCurrentThread()");
			return 0;
		}
	}
}
