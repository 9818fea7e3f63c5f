/*
 * Runs time actions strictly one at a time in the order added: only the current action is updated,
 * and when it turns inactive the next one is taken.
 */
using System.Collections.Generic;

/// <summary>
/// Performs FIFO queue for time actions.
/// </summary>
public class TimeActionsQueue
{
    private ITimeAction _current;
    private List<ITimeAction> _actions = new List<ITimeAction>();


    public void StopAndClear()
    {
        _current = null;
        _actions.Clear();
    }

    public ITimeAction Current
    {
        get { return _current; }
    }

    public void AddAction(ITimeAction action)
    {
        _actions.Add(action);


        // An idle queue starts the new action at once, without waiting for Update.
        if (_current == null)
            RunNext();
    }

    private void RunNext()
    {
        _current = null;

        if (_actions.Count > 0)
        {
            _current = _actions[0];
            _actions.RemoveAt(0);
        }
    }


    public void Update(float deltaTime)
    {
        if (_current != null)
        {
            _current.Update(deltaTime);

            // The next action gets its first Update on the following call.
            if (!_current.IsActive())
                RunNext();
        }
    }
}
