// Stand-in for 2D Toolkit's sprite animation (tk2d), an engine plug-in no registry serves.
// Not its code: a plain replacement that runs clips on the engine's frames and raises their
// events. No sprite is drawn.
using System;
using UnityEngine;

public class tk2dSpriteAnimationFrame
{
    /// <summary>Text handed to AnimationEventTriggered's listeners when the frame is entered.</summary>
    public string eventInfo = "";
}

public class tk2dSpriteAnimationClip
{
    public enum WrapMode { Loop, Once }

    public string name;
    public float fps = 30;
    public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
    public WrapMode wrapMode;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

    private int _frame;
    private bool _playing;

    public tk2dSpriteAnimationClip CurrentClip { get; private set; }
    public float ClipTimeSeconds { get; private set; }
    public float ClipFps { get { return CurrentClip != null ? CurrentClip.fps : 0; } }

    /// <summary>Starts the named clip at time 0; its first frame is entered on the next Update.</summary>
    public void Play(string name)
    {
        CurrentClip = Array.Find(clips, c => c.name == name);
        ClipTimeSeconds = 0;
        _frame = -1;
        _playing = CurrentClip != null;
    }

    /// <summary>
    /// Advances by Time.deltaTime, raising AnimationEventTriggered for each frame entered and, at
    /// the end of a once clip, AnimationCompleted.
    /// </summary>
    private void Update()
    {
        if (!_playing)
            return;
        var clip = CurrentClip;
        ClipTimeSeconds += Time.deltaTime;
        var reached = (int)(ClipTimeSeconds * clip.fps);
        while (_frame < reached && clip == CurrentClip)
        {
            _frame++;
            if (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && _frame >= clip.frames.Length)
            {
                _playing = false;
                if (AnimationCompleted != null)
                    AnimationCompleted(this, clip);
                return;
            }
            if (AnimationEventTriggered != null)
                AnimationEventTriggered(this, clip, _frame % clip.frames.Length);
        }
    }
}
