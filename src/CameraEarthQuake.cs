/*
 * Constant-strength shake that stays active until a caller sets Active to false.
 */
using UnityEngine;

public class CameraEarthQuake : ICameraQuake
{
	private readonly float _offset;
	public bool Active = true;

	public CameraEarthQuake(float offset)
	{
		_offset = offset;
	}

	public bool IsActive()
	{
		return Active;
	}

	public Vector2 UpdatePos()
	{
		return UVec2.Random(_offset);
	}
}
