/*
 * Toggles a public isSpawningPaused flag: PauseSpawning sets it and UnPauseSpawning clears it.
 */
using UnityEngine;

public class LevelActivationScript : MonoBehaviour {

	public bool isSpawningPaused;

	public void PauseSpawning()
	{
		isSpawningPaused = true;
	}

	public void UnPauseSpawning()
	{
		isSpawningPaused = false;
	}
}
