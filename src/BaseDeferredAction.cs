/*
 * Counts a wait time down by each frame's delta and runs the OnActionCompleted hook when it
 * reaches zero; subclasses override the hook to do the work.
 */
using UnityEngine;

/// <summary>
/// Performs some action after requested timeout.
/// </summary>
public class BaseDeferredAction : ITimeAction
{
    private float _timeLeft;
    private readonly float _maxTime;

    public BaseDeferredAction(float waitTime)
    {
        _timeLeft = waitTime;
        _maxTime = waitTime;
    }

    public float Progress
    {
        // Example: with a wait of 2 and 0.5 s elapsed, 1.5 is left and progress is 0.25.
        get { return 1 - (_timeLeft / _maxTime); }
    }

    public bool IsActive()
    {
        return _timeLeft > 0;
    }

    public virtual void Update(float deltaTime)
    {
        _timeLeft -= deltaTime;
        if (_timeLeft <= 0)
        {
            _timeLeft = 0;
            OnActionCompleted();
        }
    }

    protected virtual void OnActionCompleted()
    {
       
    }
}
