/*
 * Draws its wait once, at construction, from Random.Range between minDelay and maxDelay, then runs
 * the optional callback when the wait ends.
 */
using UnityEngine;
using System;

public class TimeActionRandomDeferred : BaseDeferredAction
{
    private readonly Action _callback;

    public TimeActionRandomDeferred(float minDelay, float maxDelay, Action callback = null)
        : base(UnityEngine.Random.Range(minDelay, maxDelay))
    {
        _callback = callback;
    }


    protected override void OnActionCompleted()
    {
        if (_callback != null)
            _callback();
    }
}
