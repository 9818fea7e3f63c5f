/*
 * Shows a fraction as the width of a sliced sprite. A value of 0 gives the minimum width and 1
 * gives the width read at Awake; other values are clamped into that range.
 */
using UnityEngine;

public class SlicedIndicatorBehaviour : BaseUIBehaviour
{
	[SerializeField] private tk2dSlicedSprite _sprite;
	[SerializeField] private float _minDim;

	private Vector2 _originalDim;

	protected override void Awake()
	{
		base.Awake();

		_originalDim = _sprite.dimensions;
	}

	public float Percent
	{
		set
		{
			Vector2 dims = _originalDim;
			dims.x = Mathf.Lerp(_minDim, _originalDim.x, value);
			_sprite.dimensions = dims;
		}
	}
}
