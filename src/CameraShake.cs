using UnityEngine;
using System.Collections;

public class CameraShake : MonoBehaviour {

	public float amount = 0.5f;

	public void Shake(float duration)
	{
		StartCoroutine(ShakeRoutine(duration));
	}

	// Jitters the local position for duration seconds, then puts it back.
	IEnumerator ShakeRoutine(float duration)
	{
		Vector3 original = transform.localPosition;
		while(duration > 0)
		{
			transform.localPosition = original + new Vector3(Random.Range(-amount, amount), Random.Range(-amount, amount), 0);
			duration -= Time.deltaTime;
			yield return null;
		}
		transform.localPosition = original;
	}
}
