using UnityEngine;

public static class UVec2
{
    /// <summary>
    /// x and y each between -offset and offset.
    /// </summary>
    public static Vector2 Random(float offset)
    {
        return new Vector2(UnityEngine.Random.Range(-offset, offset), UnityEngine.Random.Range(-offset, offset));
    }

    /// <summary>
    /// v turned a quarter turn counterclockwise.
    /// </summary>
    public static Vector2 Left(Vector2 v)
    {
        return new Vector2(-v.y, v.x);
    }
}
