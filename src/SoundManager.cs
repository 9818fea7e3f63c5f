/*
 * Manages audio as a lazily created singleton on a GameObject that survives scene loads. One
 * AudioSource plays one-shot effects, and each looped sound or music track gets its own
 * AudioSource on that object. Effects and loops follow the sound flag, while tracks follow the
 * music flag and a pause flag. Both flags are saved in PlayerPrefs, and registered listeners are
 * told of each change.
 */
using System;

using UnityEngine;

using System.Collections.Generic;
using System.Linq;

public class SoundManager
{
    private AudioSource _effectsSource;
    private GameObject _obj;

    private static SoundManager _instance;

    private bool _musicPaused;

    private List<MusicTrack> _tracks = new List<MusicTrack>();
    private List<AudioSource> _loopSounds = new List<AudioSource>();
    private List<ISoundStateListener> _listeners = new List<ISoundStateListener>();

    private bool _soundEnabled = true;
    private bool _musicEnabled = true;

    private SoundManager()
    {
        _obj = new GameObject("SoundManager");
        UnityEngine.Object.DontDestroyOnLoad(_obj);
        _effectsSource = _obj.AddComponent<AudioSource>();

        // Flags are stored as 1 or 0; a missing key defaults to 1, so both start enabled on first
        // run.
        _soundEnabled = PlayerPrefs.GetInt("soundEnabled", 1) != 0;
        _musicEnabled = PlayerPrefs.GetInt("musicEnabled", 1) != 0;
    }

    public static SoundManager Instance
    {
        get { return _instance ?? (_instance = new SoundManager()); }
    }


    public void AddListener(ISoundStateListener l)
    {
        _listeners.Add(l);
        // New listeners receive the current state right away, not only later changes.
        l.OnMusicStateChanged(_musicEnabled);
        l.OnSoundStateChanged(_soundEnabled);
    }

    public void RemoveListener(ISoundStateListener l)
    {
        _listeners.Remove(l);
    }

    public AudioClip LoadClip(string resourceName)
    {
        // Effects and loops are looked up under the Sounds folder; a missing clip is logged and
        // null is returned.
        var path = "Sounds/" + resourceName;
        var cl = (AudioClip) Resources.Load(path, typeof (AudioClip));
        if (cl == null)
        {
            Debug.LogException(new Exception("Can't find sound effect: " + path));
        }

        return cl;
    }


    #region Sound effects
    public static void PlaySound(string resourceName)
    {
        // With sounds off, the effect is skipped entirely rather than queued.
        if (!Instance._soundEnabled)
            return;

        var cl = Instance.LoadClip(resourceName);

        Instance._effectsSource.PlayOneShot(cl);
    }

    /// <summary>
    /// Play selected sound at random
    /// </summary>
    /// <param name="resourcePrefix">
    /// Prefix of the sound resources: a random index from minIndex to maxIndex is appended to it,
    /// e.g. "effect1", "effect2", and so on.
    /// </param>
    public static void PlaySoundRandom(string resourcePrefix, int minIndex, int maxIndex)
    {
        // Integer Random.Range excludes its upper bound, hence the +1; for example, prefix "hit"
        // with 1 and 3 picks hit1, hit2 or hit3.
        var sound = resourcePrefix + UnityEngine.Random.Range(minIndex, maxIndex + 1);
        Log.Info("play sound: " + sound);

        PlaySound(sound);
    }
    
    public static AudioSource PlayLoop(string resourceName)
    {
        var cl = Instance.LoadClip(resourceName);
        return PlayLoop(cl);
    }

    public static AudioSource PlayLoop(AudioClip clip)
    {
       return Instance.AddLoopSound(clip);
    }

    public static void StopLoop(AudioSource source)
    {
        Instance.RemoveLoopSound(source);
    }

    private AudioSource AddLoopSound(AudioClip clip)
    {
        var source = _obj.AddComponent<AudioSource>();

        source.loop = true;
        source.clip = clip;

        _loopSounds.Add(source);

        // Starts the new loop, or pauses it when sounds are off.
        UpdateLoopSoundState(source);
        return source;
    }

    private void RemoveLoopSound(AudioSource source)
    {
        // Only sources registered by AddLoopSound are stopped and destroyed; any other source is
        // ignored.
        if (_loopSounds.Remove(source))
        {
            source.Stop();
            UnityEngine.Object.Destroy(source);
        }
    }

    public void StopLoopSounds()
    {
        // Iterates backward because RemoveLoopSound removes each entry from the list being walked.
        for (var i = _loopSounds.Count - 1; i >= 0; i--)
        {
            RemoveLoopSound(_loopSounds[i]);
        }
    }



    public bool MusicEnabled
    {
        get { return _musicEnabled; }
        set
        {
            _musicEnabled = value;
            PlayerPrefs.SetInt("musicEnabled", _musicEnabled ? 1 : 0);
            PlayerPrefs.Save();
            UpdateMusicState();


            foreach (var l in _listeners)
            {
                l.OnMusicStateChanged(_musicEnabled);
            }
        }
    }

    public bool SoundsEnabled
    {
        get { return _soundEnabled; }
        set
        {
            _soundEnabled = value;
            PlayerPrefs.SetInt("soundEnabled", _soundEnabled ? 1 : 0);
            PlayerPrefs.Save();
            // Pauses or resumes every loop sound; music tracks are governed by MusicEnabled
            // instead.
            UpdateAllSoundsState();

            foreach (var l in _listeners)
            {
                l.OnSoundStateChanged(_soundEnabled);
            }
        }
    }

    private void UpdateAllSoundsState()
    {
        foreach (var s in _loopSounds)
        {
            UpdateLoopSoundState(s);
        }
    }

    private void UpdateLoopSoundState(AudioSource sound)
    {
        if (!_soundEnabled)
        {
            sound.Pause();
        }
        else
        {
            sound.Play();
        }
    }


    #endregion

    #region Controlling music

    public MusicTrack PlayTrack(string resourceName, float startVolume = 1f)
    {
        Log.Info("play track: " + resourceName);

        var t = FindPlayingTrack(resourceName);
        // A track already registered under this name is returned unchanged, and startVolume is not
        // applied to it.
        if (t != null)
            return t;

        var s = _obj.AddComponent<AudioSource>();
        // Unlike LoadClip, tracks load from the given path without the Sounds prefix.
        s.clip = (AudioClip)Resources.Load(resourceName, typeof(AudioClip));

        s.volume = startVolume;

        t = new MusicTrack(s, resourceName);
        _tracks.Add(t);

        // Starts the new track only if music is enabled and not paused.
        UpdateMusicState();

        return t;
    }

    /// <summary>
    /// Returns true for any registered track with that name, including one paused by PauseTrack or
    /// silenced by disabled music.
    /// </summary>
    public bool IsTrackPlaying(string resourceName)
    {
        return FindPlayingTrack(resourceName) != null;
    }

    public void StopAllTracks()
    {
        foreach (var t in _tracks)
        {
            // Destroying each AudioSource component ends its playback; the track list is then
            // emptied.
            UnityEngine.Object.Destroy(t.Source);
        }

        _tracks.Clear();
    }

    private MusicTrack FindPlayingTrack(string resourceName)
    {
        return _tracks.FirstOrDefault(t => t.ResourceName == resourceName);
    }

    public void PauseTrack()
    {
        _musicPaused = true;
        UpdateMusicState();
    }

    public void ResumeTrack()
    {
        _musicPaused = false;
        UpdateMusicState();
    }


    private void UpdateMusicState()
    {
        foreach (var t in _tracks)
        {
            if (_musicEnabled && !_musicPaused)
            {
                // The isPlaying check avoids calling Play on a source that is already playing,
                // since Play would restart it.
                if (!t.Source.isPlaying)
                    t.Source.Play();
            }
            else
            {
                t.Source.Pause();
            }
        }
    }

    #endregion
}
