using UnityEngine;

/// A set of utility extensions for the ObjectPool class. You can create,
/// spawn and recycle any component as you would normally using the ObjectPool.
/// <example><![CDATA[
/// public class Missile : MonoBehaviour {}
/// 
/// // Create a pool for this missile.
/// this.CreatePool<Missile>(missilePrefab);
/// 
/// // Spawn a new missile every frame.
/// void Update() {
///     Missile m = this.Spawn<Missile>(missilePrefab, transform.position, transform.rotation);
///     m.Recycle<Missile>();
/// }
/// ]]></example>
/// @ingroup Extensions
public static class ObjectPoolExtensions
{
    /// Create a new pool.
    public static void CreatePool<T>(this T prefab) where T : Component
    {
        ObjectPool.CreatePool<T>(prefab);
    }
	
	/// <summary>
	/// Each Spawn overload passes the prefab to ObjectPool as its key. A missing position defaults
	/// to Vector3.zero and a missing rotation to Quaternion.identity.
	/// </summary>
	public static T Spawn<T>(this T prefab, Vector3 position, Quaternion rotation) where T : Component
	{   	
	    return ObjectPool.Spawn<T>(prefab, position, rotation);
	}
	
	public static T Spawn<T>(this T prefab, Vector3 position) where T : Component
	{   	
	    return ObjectPool.Spawn<T>(prefab, position, Quaternion.identity);
	}
	
	public static T Spawn<T>(this T prefab) where T : Component
	{   	
	    return ObjectPool.Spawn<T>(prefab, Vector3.zero, Quaternion.identity);
	}
	
	public static void Recycle<T>(this T obj) where T : Component
	{
		ObjectPool.Recycle<T>(obj);
	}
	
	/// <summary>
	/// This is not an extension method because it has no this parameter. Call it as
	/// ObjectPoolExtensions.Count(prefab).
	/// </summary>
	public static int Count<T>(T prefab) where T : Component
	{
		return ObjectPool.Count<T>(prefab);
	}
}
