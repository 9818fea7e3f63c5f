/*
 * Checks SoundManager with clips registered under "Sounds/" and "Music/" paths. It covers one-shot
 * effects, looped sources, music tracks with pause and resume, random clip choice and the logging
 * of missing clips. It also covers the sound and music switches, which are saved, reported to
 * listeners and applied to playing sources. The last test checks that an actor's animation frame
 * events play the sound they name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : EngineTest
{
    private class Listener : ISoundStateListener
    {
        /// <summary>
        /// Records each state callback, with its flag, in the order received.
        /// </summary>
        public readonly List<string> Log = new List<string>();

        public void OnMusicStateChanged(bool enabled) { Log.Add("music " + enabled); }
        public void OnSoundStateChanged(bool enabled) { Log.Add("sound " + enabled); }
    }

    private readonly SoundManager _sound = SoundManager.Instance;

    public SoundTests()
    {
        // The assets are registered by full path, while PlaySound and PlayLoop take only the name
        // after "Sounds/".
        foreach (var path in new[] { "Sounds/hit1", "Sounds/hit2", "Sounds/hit3", "Sounds/step", "Sounds/engine", "Music/theme" })
            Clip(path);
        // Both switches are turned on so each test starts with sound and music enabled.
        _sound.SoundsEnabled = true;
        _sound.MusicEnabled = true;
    }

    [Fact]
    public void EffectsLoopsAndMusicPlay()
    {
        Assert.Contains("PlayOneShot Sounds/hit1", Logged(() => SoundManager.PlaySound("hit1")));
        var loop = SoundManager.PlayLoop("engine");
        Assert.True(loop.isPlaying && loop.loop);
        var track = _sound.PlayTrack("Music/theme", 0.5f);
        Assert.True(track.Source.isPlaying);
        Assert.Equal(0.5f, track.Source.volume);
        // Playing the same path again returns the running track instead of a new one.
        Assert.Same(track, _sound.PlayTrack("Music/theme"));
        Assert.True(_sound.IsTrackPlaying("Music/theme"));

        _sound.PauseTrack();
        // A second pause has no extra effect, so one resume restarts the track.
        _sound.PauseTrack();
        Assert.False(track.Source.isPlaying);
        _sound.ResumeTrack();
        Assert.True(track.Source.isPlaying);

        SoundManager.StopLoop(loop);
        _sound.StopAllTracks();
        Frames(1);
        Assert.False(loop);
        // Stopped loops and tracks are destroyed once the frame ends, and the track's source goes
        // with them.
        Assert.False(track.Source);
        Assert.False(_sound.IsTrackPlaying("Music/theme"));
    }

    [Fact]
    public void RandomSoundIncludesTheMaximumAndAMissingClipIsLogged()
    {
        var log = Logged(() =>
        {
            for (var i = 0; i < 60; i++)
                SoundManager.PlaySoundRandom("hit", 2, 3);
        });
        Assert.Contains("PlayOneShot Sounds/hit3", log);
        Assert.Contains("PlayOneShot Sounds/hit2", log);
        Assert.DoesNotContain("hit1", log);

        Assert.Contains("Can't find sound effect: Sounds/nothing", Logged(() => SoundManager.PlaySound("nothing")));
    }

    [Fact]
    public void SwitchesAreSavedToldToListenersAndApplied()
    {
        var listener = new Listener();
        // Adding a listener at once reports the current music state and then the sound state, as
        // the first two log entries show.
        _sound.AddListener(listener);
        var loop = SoundManager.PlayLoop("engine");

        _sound.SoundsEnabled = false;
        var later = SoundManager.PlayLoop("engine");
        // Turning sounds off stops the running loop and also a loop started afterwards.
        Assert.False(loop.isPlaying || later.isPlaying);
        Assert.DoesNotContain("PlayOneShot", Logged(() => SoundManager.PlaySound("hit1")));
        // The switch is saved to PlayerPrefs as 0 under "soundEnabled".
        Assert.Equal(0, PlayerPrefs.GetInt("soundEnabled"));
        _sound.SoundsEnabled = true;
        Assert.True(loop.isPlaying && later.isPlaying);

        _sound.MusicEnabled = false;
        var track = _sound.PlayTrack("Music/theme");
        Assert.False(track.Source.isPlaying);
        _sound.MusicEnabled = true;
        Assert.True(track.Source.isPlaying);
        _sound.RemoveListener(listener);
        // The listener has been removed, so this final set adds no entry to its log.
        _sound.MusicEnabled = true;

        Assert.Equal(new[] { "music True", "sound True", "sound False", "sound True", "music False", "music True" }, listener.Log);
        _sound.StopLoopSounds();
        _sound.StopAllTracks();
        Frames(1);
        Assert.False(loop || later);
    }

    [Fact]
    public void ActorsAnimationFramesPlayTheSoundsTheyName()
    {
        var go = Inactive("Actor");
        var animator = go.AddComponent<tk2dSpriteAnimator>();
        var frames = new[] { new tk2dSpriteAnimationFrame(), new tk2dSpriteAnimationFrame { eventInfo = "step" } };
        animator.clips = new[] { new tk2dSpriteAnimationClip { name = "walk", fps = 10, frames = frames } };
        go.AddComponent<BaseActorBehaviour>();
        go.SetActive(true);

        animator.Play("walk");
        var log = Logged(() => Frames(3));

        // The loop enters frames 0, 1, 0, 1: only the second names a sound.
        Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("PlayOneShot")));
        // Every one-shot is the "step" sound named by the second frame's eventInfo.
        Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("PlayOneShot Sounds/step")));
    }
}
