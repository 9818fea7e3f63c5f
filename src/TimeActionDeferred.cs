/*
 * Runs an optional callback once its wait time ends; with a null callback it is a plain delay.
 */
using UnityEngine;
using System;

public class TimeActionDeferred : BaseDeferredAction
{
    private Action _actionCallback;

    public TimeActionDeferred(float waitTime, Action callback = null) : base(waitTime)
    {
        _actionCallback = callback;
    }


    protected override void OnActionCompleted()
    {
        if (_actionCallback != null)
            _actionCallback();
    }
}
