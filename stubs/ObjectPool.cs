// Stand-in for the ObjectPool library: per-prefab pools of components. Spawn reuses a recycled
// instance or instantiates the prefab; Recycle deactivates a pooled instance and returns it to its
// pool (anything else is destroyed); Count tells how many recycled instances wait in a pool.
using UnityEngine;
using System.Collections.Generic;

public static class ObjectPool {

	// prefab -> recycled instances; instance -> the prefab it came from.
	static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>> (ReferenceEqualityComparer.Instance);
	static Dictionary<Component, Component> prefabOf = new Dictionary<Component, Component> (ReferenceEqualityComparer.Instance);

	public static void CreatePool<T> (T prefab) where T : Component {
		if (prefab != null && !pools.ContainsKey (prefab))
			pools [prefab] = new List<Component> ();
	}

	public static T Spawn<T> (T prefab, Vector3 position) where T : Component {
		return Spawn (prefab, position, Quaternion.identity);
	}

	public static T Spawn<T> (T prefab, Vector3 position, Quaternion rotation) where T : Component {
		CreatePool (prefab);
		List<Component> pool = pools [prefab];
		while (pool.Count > 0) {
			T obj = (T)pool [pool.Count - 1];
			pool.RemoveAt (pool.Count - 1);
			if (obj == null)
				continue;	// destroyed while waiting
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.gameObject.SetActive (true);
			return obj;
		}
		T clone = (T)Object.Instantiate (prefab, position, rotation);
		clone.gameObject.SetActive (true);
		prefabOf [clone] = prefab;
		return clone;
	}

	public static void Recycle<T> (T obj) where T : Component {
		if (obj == null)
			return;
		Component prefab;
		if (prefabOf.TryGetValue (obj, out prefab) && pools.ContainsKey (prefab)) {
			List<Component> pool = pools [prefab];
			if (!pool.Contains (obj))
				pool.Add (obj);
			obj.gameObject.SetActive (false);
		} else {
			Object.Destroy (obj.gameObject);
		}
	}

	public static int Count<T> (T prefab) where T : Component {
		List<Component> pool;
		if (!pools.TryGetValue (prefab, out pool))
			return 0;
		pool.RemoveAll (obj => obj == null);
		return pool.Count;
	}
}
