using UnityEngine;
using System;

/// <summary>
/// Basic adapter class, which allows to execute HOTween instances as
/// an ITimeAction instances. It can be used with TimeActions and
/// TimeActionsQueue objects.
/// </summary>
public class HOTweenAction : ITimeAction
{
    private readonly object _target;
    private readonly float _duration;
    private readonly Holoville.HOTween.TweenParms _p;

    private bool _started;
    private bool _isActive = true;


    /// <summary>
    /// Registers OnComplete on the given parameters, so the caller's TweenParms are changed here.
    /// </summary>
    public HOTweenAction(object target, float duration, Holoville.HOTween.TweenParms p, Action onCompleted = null)
    {
        _target = target;
        _duration = duration;
        _p = p;

        p.OnComplete(() =>
        {
            // Completion clears the flag, so the owning list or queue drops this action and moves
            // on.
            _isActive = false;
            if (onCompleted != null)
                onCompleted();
        });
    }

    public bool IsActive()
    {
        return _isActive;
    }

    public void Update(float deltaTime)
    {
        // The tween is created on the first Update, so a queued tween begins only when its turn
        // comes. HOTween then runs it itself, and deltaTime is unused.
        if (!_started)
        {
            _started = true;
            Holoville.HOTween.HOTween.To(_target, _duration, _p);
        }
    }
}
