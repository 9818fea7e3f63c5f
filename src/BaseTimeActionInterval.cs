/*
 * Calls a callback repeatedly, waiting an interval from the subclass's ComputeNextInterval before
 * each call, and deactivates after the requested number of calls.
 */
using UnityEngine;
using System;

public abstract class BaseTimeActionInterval : ITimeAction
{
    private float _timeLeft;
    private readonly Action _callback;
    private int _count;
    private bool _started;

    protected BaseTimeActionInterval(Action callback, int count = 1)
    {
        _callback = callback;
        _count = count;
    }


    protected abstract float ComputeNextInterval();

    private bool _active = true;

    public bool IsActive()
    {
        return _active;
    }

    public void Update(float deltaTime)
    {
        if (!_started)
        {
            // The first interval is chosen here rather than in the constructor, so a subclass
            // constructor has already set the fields it uses.
            _timeLeft = ComputeNextInterval();
            _started = true;
        }

        _timeLeft -= deltaTime;
        if (_timeLeft <= 0)
        {
            // There is at most one call per Update and any overshoot is dropped; for example, an
            // interval of 1 and a delta of 1.5 fire once and start a full new interval. A count of
            // zero or less still fires once.
            _callback();

            _timeLeft = ComputeNextInterval();
            _count--;
            // The callback runs count times; the action ends after the last one.
            if (_count <= 0)
            {
                _active = false;
            }
        }
    }
}
