using UnityEngine;

public class BounceObject : MonoBehaviour {

	public float amplitude = 1f;
	public float speed = 2f;

	private float time;
	private float lastOffset;

	// Bobs up and down along a sine wave while enabled.
	void Update () {
		time += Time.deltaTime;
		float offset = Mathf.Sin(time * speed) * amplitude;
		transform.position += Vector3.up * (offset - lastOffset);
		lastOffset = offset;
	}
}
