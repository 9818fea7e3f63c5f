using UnityEngine;

/// <summary>
/// A GameObject's transform seen in 2D: x and y in the plane, the angle about z and z as depth.
/// </summary>
public class Transform2D
{
    private readonly Transform _transform;

    public Transform2D(GameObject obj)
    {
        _transform = obj.transform;
    }

    /// <summary>
    /// Local x and y; z is kept.
    /// </summary>
    public Vector2 Pos
    {
        get { return _transform.localPosition; }
        set { _transform.localPosition = new Vector3(value.x, value.y, _transform.localPosition.z); }
    }

    public float PosY
    {
        get { return _transform.localPosition.y; }
        set { Pos = new Vector2(_transform.localPosition.x, value); }
    }

    /// <summary>
    /// World x and y; z is kept.
    /// </summary>
    public Vector2 GlobalPos
    {
        get { return _transform.position; }
        set { _transform.position = new Vector3(value.x, value.y, _transform.position.z); }
    }

    /// <summary>
    /// Local degrees about z, read back from 0 up to 360.
    /// </summary>
    public float Angle
    {
        get { return _transform.localRotation.eulerAngles.z; }
        set { _transform.localRotation = Quaternion.AngleAxis(value, new Vector3(0, 0, 1)); }
    }

    public Vector2 Scale
    {
        get { return _transform.localScale; }
        set { _transform.localScale = new Vector3(value.x, value.y, _transform.localScale.z); }
    }

    public bool IsFlipped
    {
        get { return _transform.localScale.x < 0; }
    }

    public float Depth
    {
        get { return _transform.localPosition.z; }
        set { _transform.localPosition = new Vector3(_transform.localPosition.x, _transform.localPosition.y, value); }
    }
}
