using UnityEngine;

/// <summary>
/// Used for tracking the tracks, that are controlled by SoundManager.
/// </summary>
public class MusicTrack
{
    private AudioSource _source;
    private string _resourceName;

    /// <summary>
    /// Forces looping. SoundManager uses ResourceName as the key to find an already playing track.
    /// </summary>
    public MusicTrack(AudioSource source, string resourceName)
    {
        _source = source;
        _resourceName = resourceName;
        _source.loop = true;
    }

    public AudioSource Source
    {
        get { return _source; }
    }

    public string ResourceName
    {
        get { return _resourceName; }
    }
}
