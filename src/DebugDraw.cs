/*
 * Outlines a rectangle with four Debug.DrawLine calls, corner to corner round its edges, at z 0.
 */
using UnityEngine;

public static class DebugDraw
{
    public static void DrawRect(Rect rect)
    {
        var a = new Vector3(rect.xMin, rect.yMin);
        var b = new Vector3(rect.xMax, rect.yMin);
        var c = new Vector3(rect.xMax, rect.yMax);
        var d = new Vector3(rect.xMin, rect.yMax);

        Debug.DrawLine(a, b);
        Debug.DrawLine(b, c);
        Debug.DrawLine(c, d);
        Debug.DrawLine(d, a);
    }
}
