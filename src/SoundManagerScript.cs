/*
 * When Constant.isSoundEnabled is set, playSound puts the chosen clip on this object's AudioSource
 * and plays it.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour {

	// Indexed by (int)Constant.Sounds.
	public AudioClip[] clips;

	public void playSound(Constant.Sounds sound)
	{
		if(Constant.isSoundEnabled)
		{
			audio.clip = clips[(int)sound];
			audio.Play();
		}
	}
}
