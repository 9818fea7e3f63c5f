/*
 * Holds a float factor, starting at 1, that raises ChangeHandlers on every assignment, even when
 * the value is unchanged.
 */
using System;

public class TimeScale
{
    private float _scale = 1;

    public event Action ChangeHandlers;

    public float Scale
    {
        get { return _scale; }
        set
        {
            _scale = value;

            if (ChangeHandlers != null)
                ChangeHandlers();
        }
    }
}
