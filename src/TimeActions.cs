using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Performs transparent scalable actions, which look like classic Coroutines. 
/// Allows to perform tasks parallel and real-time time controllabe, depending on time scale controlled externally.
/// </summary>
public class TimeActions
{
    private readonly List<ITimeAction> _actions = new List<ITimeAction>();
    private readonly List<ITimeAction> _removed = new List<ITimeAction>();

    private readonly bool _unscaledTime;


    /// <param name="unscaledTime">Set to true, if timer should work in real-time, ignoring global timeScale.</param>
    public TimeActions(bool unscaledTime = false)
    {
        _unscaledTime = unscaledTime;
    }

    public void AddAction(ITimeAction action)
    {
        _actions.Add(action);
    }



    public void Update()
    {
        var delta = Time.deltaTime;

        // With unscaled time, actions keep running while timeScale is 0 during a pause.
        if (_unscaledTime)
            delta = Time.unscaledDeltaTime;


        // Count is reread on every pass, so an action added during this loop is updated in the
        // same frame.
        for (var i = 0; i < _actions.Count; i++)
        {
            var action = _actions[i];
            action.Update(delta);
            if (!action.IsActive())
            {
                _removed.Add(action);
            }
        }

        // Removal waits until after the loop so indices stay valid while iterating.
        foreach (var r in _removed)
        {
            _actions.Remove(r);
        }
        _removed.Clear();
    }

    public void Clear()
    {
        _actions.Clear();
        _removed.Clear();
    }
}
