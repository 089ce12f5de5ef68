// Stand-in for 2D Toolkit's sprite animator: tk2dSpriteAnimator plays its clip's frames at the
// clip's fps from PlayFrom and raises AnimationEventTriggered on each reached frame that triggers
// an event; tk2dSpriteAnimationClip and tk2dSpriteAnimationFrame hold the clip data.
using UnityEngine;
using System;

[Serializable]
public class tk2dSpriteAnimationFrame {
	public string eventInfo = "";
	public bool triggerEvent;
}

[Serializable]
public class tk2dSpriteAnimationClip {
	public tk2dSpriteAnimationFrame[] frames;
	public float fps = 30;

	public tk2dSpriteAnimationFrame GetFrame (int frame) {
		return frames [frame];
	}
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public tk2dSpriteAnimationClip clip;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	bool playing;
	float clipTime;
	int nextFrame;	// first frame not reached yet

	public void PlayFrom (float clipStartTime) {
		playing = true;
		clipTime = clipStartTime;
		nextFrame = clip != null ? Mathf.FloorToInt (clipStartTime * clip.fps) : 0;
		if (nextFrame < 0)
			nextFrame = 0;
	}

	void Update () {
		if (!playing)
			return;
		if (clip == null || clip.frames == null || clip.frames.Length == 0) {
			playing = false;
			return;
		}
		clipTime += Time.deltaTime;
		int last = clip.frames.Length - 1;
		int reached = Mathf.FloorToInt (clipTime * clip.fps);
		if (reached > last)
			reached = last;
		while (nextFrame <= reached) {
			int frame = nextFrame++;
			if (clip.frames [frame].triggerEvent && AnimationEventTriggered != null)
				AnimationEventTriggered (this, clip, frame);
		}
		if (nextFrame > last)
			playing = false;
	}
}
