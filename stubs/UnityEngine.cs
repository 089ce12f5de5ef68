// Stand-in for Unity (UnityEngine): objects, GameObjects, components, transforms and MonoBehaviour with its
// messages and coroutines, doing what Unity does in the plainest way. Unity itself is not rebuilt: Host, at the
// end, is the stand-in's own and plays the engine's part (runs frames, delivers clicks, loads levels).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// A destroyed object here only compares equal to null and its members still work, whereas
		/// Unity throws MissingReferenceException on access.
		/// </summary>
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Alive(a) ? ReferenceEquals(a, b) : !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }
		public override bool Equals(object o) { return this == (o as Object); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			if (obj)
				Host.pendingDestroy.Add(obj);
		}
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return Host.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone(original, t => { t.position = position; t.rotation = rotation; });
		}
		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		/// The array has the asked element type, so `as Animation[]` works.
		public static Object[] FindObjectsOfType(Type type)
		{
			List<GameObject> live = Host.Live();
			List<Object> found = type == typeof(GameObject) ? live.Cast<Object>().ToList()
				: live.SelectMany(g => g.components).Where(type.IsInstanceOfType).Cast<Object>().ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				result.SetValue(found[i], i);
			return (Object[])result;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public sealed class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when a tag that is not
		/// defined in the project is set.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		internal bool self = true, keep, asset;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy
		{
			get { return self && !destroyed && !asset && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			self = value;
			if (was != activeInHierarchy)
				Host.Activate(this, value);
		}
		public bool CompareTag(string tag) { return this.tag == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				Host.Awake(c);
			return c;
		}
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T GetComponentInChildren<T>() where T : Component
		{
			if (!activeInHierarchy)
				return null;
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}
		public T GetComponentInParent<T>() where T : Component
		{
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
		}

		/// Calls the method on every MonoBehaviour here; with no receiver it logs, as Unity does.
		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Call(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>
		/// Matches the exact name only, whereas Unity treats a name containing '/' as a path down
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null here, and an empty array from
		/// FindGameObjectsWithTag, whereas Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInParent<T>() where T : Component { return gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class Behaviour : Component
	{
		internal bool on = true, awoken, started;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoken && gameObject.activeInHierarchy)
					Host.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Starts and steps the routine even on an inactive object, whereas Unity logs an error and
		/// does not start it.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Host.coroutines.Add(c);
			Host.Step(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, 0).Invoke(this, null));
		}
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in Host.coroutines.Where(c => c.owner == this))
				c.done = true;
		}
		public void Invoke(string methodName, float time) { Host.invokes.Add(Tuple.Create(this, methodName, Time.time + time)); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal float until;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		/// Setting it keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// World position and rotation are kept but localScale is left as it was, whereas
				// Unity also adjusts localScale to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent(value);
				position = p;
				rotation = r;
			}
		}
		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public int GetChildCount() { return childCount; }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }

		Vector3 lossyScale
		{
			get
			{
				Vector3 s = parentTransform == null ? Vector3.one : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}
		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
					return localPosition;
				Vector3 s = parentTransform.lossyScale;
				return parentTransform.position + parentTransform.rotation * new Vector3(s.x * localPosition.x, s.y * localPosition.y, s.z * localPosition.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parentTransform.lossyScale, p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				localPosition = new Vector3(Divide(p.x, s.x), Divide(p.y, s.y), Divide(p.z, s.z));
			}
		}
		static float Divide(float a, float b) { return b == 0 ? 0 : a / b; }
		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { Turn(Quaternion.Euler(eulerAngles), relativeTo); }
		public void Rotate(Vector3 axis, float angle, Space relativeTo) { Turn(Quaternion.AngleAxis(angle, axis), relativeTo); }
		void Turn(Quaternion q, Space relativeTo)
		{
			if (relativeTo == Space.Self)
				localRotation = localRotation * q;
			else
				rotation = q * rotation;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Nothing is drawn, and Button is true for every call made while the pending click lies in its
	/// rect. Unity returns true only on the event in which the mouse is released over the button.
	/// </summary>
	public static class GUI
	{
		/// True when the host's pending click (GUI coordinates, from the top left) is inside the rect.
		public static bool Button(Rect position, string text) { return Host.click.HasValue && position.Contains(Host.click.Value); }
	}

	/// The stand-in's own: the engine's part. It runs frames for the scene built in code, delivers clicks and
	/// application messages, loads levels and clears the scene.
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
		internal static Vector2? click;
		static int frameCount;
		/// What the Android side was asked, one line a call.
		public static readonly List<string> androidCalls = new List<string>();

		/// Runs one frame: Start, Update, Invoke, coroutines, LateUpdate, OnGUI, end of frame, then destroys.
		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// No physics runs: FixedUpdate and collision messages are never sent, and a routine
			// waiting on WaitForFixedUpdate resumes once, at the start of the next frame.
			Resume(c => c.frame < frameCount && c.routine.Current is WaitForFixedUpdate);
			foreach (Behaviour b in Behaviours())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			Run("Update");
			foreach (var i in invokes.Where(i => i.Item3 <= Time.time).ToList())
			{
				invokes.Remove(i);
				if (i.Item1)
					Call(i.Item1, i.Item2, null);
			}
			Resume(c => c.frame < frameCount && Ready(c));
			Run("LateUpdate");
			// OnGUI is called once a frame here, whereas Unity calls it several times a frame,
			// once per GUI event.
			Run("OnGUI");
			click = null;
			Resume(c => c.routine.Current is WaitForEndOfFrame);
			foreach (Object o in pendingDestroy.ToList())
				DestroyNow(o);
			pendingDestroy.Clear();
		}
		public static void Frames(int count, float deltaTime)
		{
			for (int i = 0; i < count; i++)
				Frame(deltaTime);
		}
		/// A click at x, y in GUI coordinates, seen by the next frame's OnGUI.
		public static void Click(float x, float y) { click = new Vector2(x, y); }
		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
		/// Sends a message such as OnApplicationPause or OnApplicationQuit to every object, as Unity does.
		public static void Broadcast(string message, object value)
		{
			foreach (GameObject g in Live())
				g.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
		/// Objects not kept by DontDestroyOnLoad go, build makes the new level, then all get OnLevelWasLoaded.
		public static void LoadLevel(int level, Action build)
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList())
				DestroyNow(g);
			build();
			Broadcast("OnLevelWasLoaded", level);
		}
		/// A fresh start: no objects, no saved preferences, time at zero, the default platform.
		public static void ClearScene()
		{
			foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList())
				DestroyNow(g);
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			invokes.Clear();
			androidCalls.Clear();
			PlayerPrefs.DeleteAll();
			click = null;
			Time.time = 0;
			Time.deltaTime = 0;
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
		/// A GameObject kept outside the scene, as a prefab asset is: only its clones take part.
		public static GameObject Prefab(string name) { return new GameObject(name) { asset = true }; }

		internal static List<GameObject> Live() { return objects.Where(g => g.activeInHierarchy).ToList(); }
		static List<Behaviour> Behaviours()
		{
			return Live().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.awoken).ToList();
		}
		static void Run(string message)
		{
			foreach (Behaviour b in Behaviours())
				if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy)
					Call(b, message, null);
		}
		static bool Ready(Coroutine c)
		{
			object wait = c.routine.Current;
			Coroutine other = wait as Coroutine;
			return wait == null || wait is WaitForSeconds && Time.time >= c.until || other != null && other.done;
		}
		static void Resume(Func<Coroutine, bool> due)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
					c.done = true;
				else if (!c.done && due(c))
					Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}
		internal static void Step(Coroutine c)
		{
			try
			{
				c.done |= !c.routine.MoveNext();
			}
			catch (Exception e)
			{
				c.done = true;
				Report(c.owner, e);
			}
			c.frame = frameCount;
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			if (w != null)
				c.until = Time.time + w.seconds;
		}

		internal static void Awake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken)
				return;
			b.awoken = true;
			Call(b, "Awake", null);
			if (b.on && b.gameObject.activeInHierarchy)
				Call(b, "OnEnable", null);
		}
		internal static void Activate(GameObject g, bool active)
		{
			foreach (Component c in g.components.ToList())
			{
				Behaviour b = c as Behaviour;
				if (active)
				{
					if (b != null && b.awoken && b.on)
						Call(b, "OnEnable", null);
					Awake(c);
				}
				else if (b != null && b.awoken && b.on)
					Call(b, "OnDisable", null);
			}
			for (int i = 0; i < g.transform.childCount; i++)
				if (g.transform.GetChild(i).gameObject.self)
					Activate(g.transform.GetChild(i).gameObject, active);
		}
		static void DestroyNow(Object o)
		{
			if (!o)
				return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				// A Transform is torn down and removed like any other component here, whereas
				// Unity refuses to destroy a Transform and logs an error.
				Teardown((Component)o);
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			while (g.transform.childCount > 0)
			{
				GameObject child = g.transform.GetChild(0).gameObject;
				child.transform.SetParent(null);
				DestroyNow(child);
			}
			foreach (Component c in g.components.ToList())
				Teardown(c);
			g.transform.SetParent(null);
			g.destroyed = true;
			objects.Remove(g);
		}
		static void Teardown(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && b.awoken)
			{
				if (b.on && b.gameObject.activeInHierarchy)
					Call(b, "OnDisable", null);
				Call(b, "OnDestroy", null);
			}
			c.destroyed = true;
		}

		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		/// The instance method of that name (any access, base classes too) taking at most the given count of arguments.
		internal static MethodInfo Method(Type type, string name, int arguments)
		{
			var key = Tuple.Create(type, name, arguments);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= arguments);
				methods[key] = m;
			}
			return m;
		}
		/// Calls a message by reflection, as Unity does; an IEnumerator it returns runs as a coroutine.
		/// An exception is logged and the frame goes on. False when there is no such method.
		internal static bool Call(Behaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name, 1);
			if (m == null)
				return false;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
				IEnumerator routine = result as IEnumerator;
				if (routine != null)
					((MonoBehaviour)b).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Report(b, e.InnerException);
			}
			return true;
		}
		static void Report(Behaviour b, Exception e)
		{
			Debug.LogError(e.GetType().Name + " in " + b.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// Instantiate: copies the GameObject with its children, components and their serialized fields;
		/// references inside the copied hierarchy point at the copies.
		internal static Object Clone(Object original, Action<Transform> place)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(source, null, map);
			foreach (var pair in map.Where(p => p.Key is Component).ToList())
				CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (place != null)
				place(copy.transform);
			copy.self = source.self;
			if (copy.activeInHierarchy)
				Activate(copy, true);
			return map[original];
		}
		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(parent == null ? source.name + "(Clone)" : source.name) { tag = source.tag, layer = source.layer, self = false };
			copy.transform.SetParent(parent);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component added = (Component)Activator.CreateInstance(c.GetType(), true);
				added.gameObject = copy;
				copy.components.Add(added);
				map[c] = added;
			}
			for (int i = 0; i < source.transform.childCount; i++)
			{
				GameObject child = Copy(source.transform.GetChild(i).gameObject, copy.transform, map);
				child.self = source.transform.GetChild(i).gameObject.self;
			}
			return copy;
		}
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).on = ((Behaviour)from).on;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)) || f.IsDefined(typeof(NonSerializedAttribute)) || typeof(Delegate).IsAssignableFrom(f.FieldType))
						continue;
					// Only arrays with Object elements are copied. Lists, even of Objects, plain
					// arrays and dictionaries are shared with the original. Unity gives the clone
					// its own lists and arrays and does not copy dictionaries at all.
					object value = f.GetValue(from);
					Array array = value as Array;
					if (array != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++)
							array.SetValue(Remap(array.GetValue(i), map), i);
						value = array;
					}
					f.SetValue(to, Remap(value, map));
				}
		}
		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object, copy;
			return !ReferenceEquals(o, null) && map.TryGetValue(o, out copy) ? copy : value;
		}
	}
}
