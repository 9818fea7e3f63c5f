/*
 * Lays copies of a link prototype along a closed loop and slides them around it. The loop runs
 * over a bottom half circle of _bottomRadius at the origin, a straight left side up, a top half
 * circle of _topRadius at height _distance, and a straight right side down. InitChain, run once
 * from Awake, precomputes the cumulative section lengths and places the links; Update advances a
 * shared offset and UpdatePos maps each link's loop distance to a position and angle.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChainBehaviour : BaseBehaviour {
	[SerializeField]
	private GameObject _linkProto;

	[SerializeField]
	private float _bottomRadius;
	[SerializeField]
	private float _topRadius;
	[SerializeField]
	private float _distance;

	[SerializeField]
	private float _linkStep;

	[SerializeField]
	private float _speed;

	private List<Transform2D> _links = new List<Transform2D>();

	private Vector2 _dirUp;
	private Vector2 _dirDown;

	private float _totalLength;
	private float _correctStep;

	private float _lengthBottom;
	private float _lengthLeft;
	private float _lengthTop;
	private float _lengthRight;

	private float _leftAngle;
	private float _rightAngle;

	private Vector2 _bottomStart;
	private Vector2 _topStart;

	private float _currentPos;

	private bool _initialized;

	protected override void Awake() {
		base.Awake();

		if (!_initialized) {
			InitChain();
			_initialized = true;
		}
	}

	private void InitChain() {
		// The prototype itself is hidden so it does not show as an extra link.
		_linkProto.SetActive(false);

		{
			Vector2 start = new Vector2(_bottomRadius, 0);
			Vector2 end = new Vector2(_topRadius, _distance);
			_dirDown = start - end;

			_topStart = end;

			// The side directions are fixed, so the link angles on the straight sections are
			// computed once here.
			_rightAngle = MathUtils.DirToAngle(UVec2.Left(_dirDown));
		}

		{
			Vector2 start = new Vector2(-_bottomRadius, 0);
			Vector2 end = new Vector2(-_topRadius, _distance);
			_dirUp = end - start;

			_bottomStart = start;

			_leftAngle = MathUtils.DirToAngle(UVec2.Left(_dirUp));
		}

		// Cumulative boundaries: bottom arc ends at _lengthBottom, left side at _lengthLeft, top
		// arc at _lengthTop, right side at _lengthRight, which is the full loop length.
		_lengthBottom = MathUtils.LengthOfCircle(_bottomRadius) / 2;
		_lengthLeft = _lengthBottom + _dirUp.magnitude;
		_lengthTop = _lengthLeft + (MathUtils.LengthOfCircle(_topRadius) / 2);
		_lengthRight = _lengthTop + _dirDown.magnitude;

		// Normalised only after their magnitudes were used as section lengths, so dir * length
		// moves exactly length units along a side.
		_dirUp.Normalize();
		_dirDown.Normalize();

		_totalLength = _lengthRight;
		// The step is stretched so the links divide the loop evenly: loop length 10 with _linkStep
		// 3 gives 3 links 3.33 apart.
		int count = (int) (_totalLength / _linkStep);
		_correctStep = _totalLength / count;

		Transform parent = transform;

		float length = 0;
		for (int i = 0; i < count; ++i) {
			Transform2D link = new Transform2D(
				UGameObject.InstantiateInParent(_linkProto, parent));

			_links.Add(link);

			UpdatePos(link, length);
			length += _correctStep;
		}
	}

	protected override void Update() {
		base.Update();

		_currentPos += _speed * Time.deltaTime;

		// A single wrap assumes one frame moves less than a full loop; a negative _speed runs the
		// chain backwards.
		if (_currentPos < 0) {
			_currentPos += _totalLength;
		} else if (_currentPos > _totalLength) {
			_currentPos -= _totalLength;
		}

		float currentLength = _currentPos;

		foreach (Transform2D link in _links) {
			UpdatePos(link, currentLength);

			currentLength += _correctStep;
		}
	}

	/// <summary>
	/// Links past the end wrap through the modulo: loop 10, offset 9 and step 3.33 put the second
	/// link at 12.33, which maps to 2.33.
	/// </summary>
	private void UpdatePos(Transform2D obj, float length) {
		length %= _totalLength;
		// The C# % keeps the sign of a negative length, so it is shifted back into range.
		if (length < 0) {
			length += _totalLength;
		}

		if (length < _lengthBottom) {
			// Bottom.
			float angle = MathUtils.LengthToRad(_bottomRadius, length) + Mathf.PI * 0.5f;

			obj.Pos = MathUtils.RadToDir(angle) * _bottomRadius;
			obj.Angle = -Mathf.Rad2Deg * angle;
		} else if (length >= _lengthBottom && length < _lengthLeft) {
			// Left.
			length -= _lengthBottom;

			obj.Pos = _bottomStart + _dirUp * length;
			obj.Angle = _leftAngle;
		} else if (length >= _lengthLeft && length < _lengthTop) {
			// Top.
			length -= _lengthLeft;

			float angle = MathUtils.LengthToRad(_topRadius, length) - Mathf.PI * 0.5f;

			obj.Pos = MathUtils.RadToDir(angle) * _topRadius + new Vector2(0, _distance);
			obj.Angle = -Mathf.Rad2Deg * angle;
		} else if (length >= _lengthTop && length <= _lengthRight) {
			// Right.
			length -= _lengthTop;

			obj.Pos = _topStart + _dirDown * length;
			obj.Angle = _rightAngle;
		}
	}

	protected override void OnDrawGizmos() {
		base.OnDrawGizmos();

		Gizmos.color = Color.white;
		Gizmos.DrawWireSphere(transform.position, _bottomRadius);
		Gizmos.DrawWireSphere(transform.position + transform.up * _distance, _topRadius);
	}
}
