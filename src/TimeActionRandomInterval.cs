/*
 * Repeats with each interval drawn fresh from Random.Range between minTime and maxTime; for
 * example, 1 to 3 can give waits such as 1.4, then 2.7.
 */
using UnityEngine;
using System;

public class TimeActionRandomInterval : BaseTimeActionInterval
{
    private readonly float _minTime;
    private readonly float _maxTime;

    public TimeActionRandomInterval(Action callback, float minTime, float maxTime, int count)
        : base(callback, count)
    {
        _minTime = minTime;
        _maxTime = maxTime;
    }


    protected override float ComputeNextInterval()
    {
        return UnityEngine.Random.Range(_minTime, _maxTime);
    }
}
