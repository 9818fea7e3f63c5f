/*
 * Fades an AudioSource's volume linearly from its current level to endVol at speed units per
 * second, writing the tweened value back on each Update.
 */
using UnityEngine;

public class TweenVolumeAction : BaseLinearTweenAction
{
    private readonly AudioSource _source;

	public TweenVolumeAction(float speed, AudioSource source, float endVol) : base(source.volume, endVol, speed)
	{
        _source = source;

	    Log.Info("start fading volume: " + source.volume);
	}

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);

        _source.volume = Value;

        Log.Info("valume: " + Value);
    }
}
