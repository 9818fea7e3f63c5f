/*
 * Gives the animator's fractional frame, wrapped to the clip length, and its fraction of the clip.
 * Example: 1.5 s at 10 fps over 8 frames gives frame 7, or 0.875.
 */
using UnityEngine;

public static class tk2dAnimatorUtils
{
	public static float GetCurrentFrame(tk2dSpriteAnimator animator)
	{
		if (animator.CurrentClip != null)
		{
			return (animator.ClipTimeSeconds*animator.ClipFps) % animator.CurrentClip.frames.Length;
		}
		return 0.0f;
	}

	public static float GetCurrentPos(tk2dSpriteAnimator animator)
	{
		if (animator.CurrentClip != null)
		{
			return GetCurrentFrame(animator) / animator.CurrentClip.frames.Length;
		}
		return 0.0f;
	}
}
