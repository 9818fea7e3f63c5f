using System;
using UnityEngine;

/// <summary>
/// Angles are in degrees about z, as Transform2D.Angle; an angle's direction is the up axis of an
/// object turned by it. Radians for RadToDir run clockwise from up.
/// </summary>
public static class MathUtils
{
    public static Vector2 AngleToDir(float angle)
    {
        float rad = angle * Mathf.Deg2Rad;
        return new Vector2(-Mathf.Sin(rad), Mathf.Cos(rad));
    }

    /// <summary>
    /// The inverse of AngleToDir, from -180 to 180.
    /// </summary>
    public static float DirToAngle(Vector2 dir)
    {
        return Mathf.Atan2(-dir.x, dir.y) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Moves value by step in the direction from `from` to `to`, landing exactly on `to` rather
    /// than passing it.
    /// </summary>
    public static float Move(float from, float to, float value, float step)
    {
        if (from < to)
            return Math.Min(value + step, to);
        return Math.Max(value - step, to);
    }

    public static float LengthOfCircle(float radius)
    {
        return 2 * Mathf.PI * radius;
    }

    public static float LengthToRad(float radius, float length)
    {
        return length / radius;
    }

    public static Vector2 RadToDir(float rad)
    {
        return new Vector2(Mathf.Sin(rad), Mathf.Cos(rad));
    }
}
