using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {

	public float amount = 0.5f;
	private Vector3 rest;
	private int running;

	public void Shake(float duration)
	{
		StartCoroutine(ShakeRoutine(duration));
	}

	// Jitters the local position for duration seconds; the last shake running puts back
	// the position from before the first.
	IEnumerator ShakeRoutine(float duration)
	{
		if(running++ == 0)
			rest = transform.localPosition;
		while(duration > 0)
		{
			transform.localPosition = rest + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
			duration -= Time.deltaTime;
			yield return null;
		}
		if(--running == 0)
			transform.localPosition = rest;
	}
}
