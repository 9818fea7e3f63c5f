/*
 * Makes a bonus fall with constant acceleration, capped at 300 units per second. The bonus is
 * destroyed once it is 100 units below the camera bottom or when a duck catches it. Collisions
 * with other actors are ignored.
 */
using UnityEngine;

public class BaseBonusBehaviour : CollidedActorBehaviour
{
	private const float MaxFallSpeed = 300;
	private const float FallBound = 100;

	[SerializeField] private float _startFallSpeed;
	private float _fallSpeed;

	[SerializeField] private float _fallAccel = 500;

	protected override void Awake()
	{
		base.Awake();

		PrepareDepth();
		_fallSpeed = _startFallSpeed;
	}

	protected virtual void PrepareDepth()
	{
		Origin.Depth = -20f;
	}

	protected override void Move()
	{
		base.Move();

		// From a start speed of 0 with the default acceleration of 500, the cap is reached after
		// 0.6 seconds.
		_fallSpeed = _fallSpeed + _fallAccel * Time.deltaTime;
		if (_fallSpeed > MaxFallSpeed)
		{
			_fallSpeed = MaxFallSpeed;
		}

		Vector2 pos = Origin.GlobalPos;
		pos.y -= _fallSpeed * Time.deltaTime;
		Origin.GlobalPos = pos;

		if (pos.y < GameCamera.Instance.Bottom - FallBound)
		{
			Destroy(TheObject);
		}
	}

	public override bool OnCollidedWithOther(BaseActorBehaviour other)
	{
		return false;
	}

	public virtual void Catch(DuckBehaviour duck)
	{
		Destroy(TheObject);
	}
}
