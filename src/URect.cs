using System;
using UnityEngine;

public class URect
{
	/// <summary>
	/// Computes rectangle in world coordinates for BoxCollider2D with given 2D transform
	/// </summary>
	public static Rect ComputeColliderRect(BoxCollider2D box, Transform2D origin)
	{
		return ComputeColliderRect(box, origin.GlobalPos, origin.Scale, origin.IsFlipped);
	}

	public static Rect ComputeColliderRect(BoxCollider2D box, Vector2 pos, Vector2 scale, bool flip)
	{
		// The offset is scaled and mirrored when flipped, then the rect is centered on it. For
		// example, pos (10,0), offset (2,0) flipped and size (4,4) give a rect at (6,-2) of size 4
		// by 4.
		Vector2 off = box.offset;
		off.x *= Math.Abs(scale.x);
		off.y *= scale.y;
		if (flip) off.x = -off.x;
		off = off + pos - box.size / 2;
		return new Rect(off.x, off.y, box.size.x, box.size.y);
	}

	/// <summary>
	/// Rects that do not overlap produce a negative width or height, not an empty rect.
	/// </summary>
	public static Rect Intersection(Rect r1, Rect r2)
	{
		//compute the min and max of the x and y
		float left = Math.Max(r1.xMin, r2.xMin);
		float right = Math.Min(r1.xMax, r2.xMax);
		float top = Math.Max(r1.yMin, r2.yMin);
		float bottom = Math.Min(r1.yMax, r2.yMax);
		//create and return a new rectangle using the min and max values.
		return new Rect(left, top, right - left, bottom - top);
	}
}
