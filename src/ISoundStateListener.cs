/// <summary>
/// Told by SoundManager when music or sounds are switched on or off.
/// </summary>
public interface ISoundStateListener
{
    void OnMusicStateChanged(bool enabled);

    void OnSoundStateChanged(bool enabled);
}
