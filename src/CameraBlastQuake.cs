/*
 * Shake whose strength starts at maxQuakeOffset and falls linearly to zero over quakeTime seconds
 * of unscaled time.
 */
using UnityEngine;

public class CameraBlastQuake : ICameraQuake {
	private bool _active ;
	private float _quakeOffset;

	private readonly float _quakeTime;
	private readonly float _maxQuakeOffset;

	public CameraBlastQuake(float quakeTime, float maxQuakeOffset) {
		_quakeTime = quakeTime;
		_maxQuakeOffset = maxQuakeOffset;

		_quakeOffset = _maxQuakeOffset;
		_active = true;
	}

	public bool IsActive() {
		return _active;
	}

	public Vector2 UpdatePos() {
		if (_quakeOffset > 0) {
			// With quakeTime 0.5 and maxQuakeOffset 2, the strength drops 4 per second, so it is 1
			// after 0.25 s.
			_quakeOffset -= Time.unscaledDeltaTime * _maxQuakeOffset / _quakeTime;

			if (_quakeOffset <= 0) {
				_quakeOffset = 0;
			}

			return UVec2.Random(_quakeOffset);
		}

		// Reached only on the call after the strength hits zero, so that call returns zero and the
		// quake reports inactive from then on.
		_active = false;
		return Vector2.zero;
	}
}
