/*
 * Wraps a game object's 2D box collider and transform so its world-space rectangle can be computed
 * or drawn for debugging.
 */
using UnityEngine;

public class BoxColliderRect
{
	private readonly Transform2D _origin;
	private readonly BoxCollider2D _collider;

	public BoxColliderRect(GameObject obj)
	{
		_origin = new Transform2D(obj);
		_collider = obj.GetComponent<BoxCollider2D>();
	}

	public Rect ComputeRect()
	{
		return URect.ComputeColliderRect(_collider, _origin);
	}

	public void DebugDraw()
	{
		Rect rect = ComputeRect();
		global::DebugDraw.DrawRect(rect);
	}
}
