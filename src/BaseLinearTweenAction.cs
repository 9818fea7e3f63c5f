/*
 * Moves a float toward a target at a fixed speed per second, and stays active until the value
 * equals the target exactly; subclasses read Value after each Update.
 */
using UnityEngine;

public class BaseLinearTweenAction : ITimeAction
{
    private float _value;
    private readonly float _to;
    private readonly float _speed; // units/per sec

    private bool _active = true;


    public BaseLinearTweenAction(float value, float to, float speed)
    {
        _value = value;
        _to = to;

        _speed = speed;
    }

    public bool IsActive()
    {
        return _active;
    }

    public virtual void Update(float deltaTime)
    {
        // The step is speed times delta; for example, speed 2 at a 0.1 s frame gives 0.2 per
        // frame.
        _value = MathUtils.Move(_value, _to, _value, _speed * deltaTime);

        if (_value == _to)
        {
            _active = false;
        }
    }

    public float Value
    {
        get { return _value; }
    }
}
