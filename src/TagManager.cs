/*
 * Holds the player's tag name as one shared static string.
 */
using UnityEngine;

public static class TagManager  {
	public static string PLAYER_TAG = "Player";
}
