/*
 * Measures a tk2d sprite's current frame at its untrimmed size times the sprite's scale.
 * AttachSoundTrigger hooks an animator so that any non-empty frame event text is played as a sound
 * name.
 */
using UnityEngine;

public class USprite
{
	public static Vector2 GetSize(tk2dSprite sprite)
	{
		tk2dSpriteDefinition def = sprite.GetCurrentSpriteDef();
		Vector2 dim = def.GetUntrimmedBounds().size;
		dim.x *= sprite.scale.x;
		dim.y *= sprite.scale.y;
		return dim;
	}

    public static void AttachSoundTrigger(tk2dSpriteAnimator spriteAnimator)
    {
        spriteAnimator.AnimationEventTriggered += delegate(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frameIndex)
        {
            string fx = clip.frames[frameIndex].eventInfo;
            if (!string.IsNullOrEmpty(fx))
            {
                SoundManager.PlaySound(fx);
            }
        };
    }
}
