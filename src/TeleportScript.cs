using UnityEngine;

/// <summary>
/// This is an empty component. CombinerScript removes it from the objects it merges.
/// </summary>
public class TeleportScript : MonoBehaviour {
}
