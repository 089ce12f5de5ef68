using UnityEngine;

/// <summary>
/// This is an empty component. It marks the player's object for enemies to find.
/// </summary>
public class PlayerEntity : MonoBehaviour {
}
