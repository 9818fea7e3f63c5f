/*
 * Scene camera holder exposing the tk2d screen extents and layering shakes onto the camera's local
 * position. Awake registers the static Instance and OnDestroy clears it. Each frame the offsets of
 * all active quakes are summed into Origin.Pos, and finished quakes are dropped.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameCamera : BaseBehaviour {
	public tk2dCamera Camera2D {
		get { return tk2dCamera.Instance; }
	}

	public bool InViewport(Vector2 point) {
		return Camera2D.ScreenExtents.Contains(point);
	}

	public float Bottom {
		get { return Camera2D.ScreenExtents.yMin; }
	}

	public float Top {
		get { return Camera2D.ScreenExtents.yMax; }
	}

	public float Height {
		get { return Camera2D.ScreenExtents.height; }
	}

	/// <summary>
	/// Height over width, not width over height.
	/// </summary>
	public float ScreenAspect {
		get { return Camera2D.ScreenExtents.height / Camera2D.ScreenExtents.width; }
	}

	public static GameCamera Instance {
		get { return _instance; }
	}

	protected override void Awake() {
		base.Awake();

		_instance = this;
	}

	protected override void OnDestroy() {
		base.OnDestroy();

		_instance = null;
	}

	public void StartQuake(ICameraQuake quake) {
		_cameraQuakes.Add(quake);
	}

	protected override void Update() {
		Vector2 pos = Vector2.zero;

		// While time is stopped no quake advances and the position resets to zero.
		if (Time.timeScale > 0) {
			foreach (ICameraQuake cameraQuake in _cameraQuakes) {
				pos += cameraQuake.UpdatePos();

				if (!cameraQuake.IsActive()) {
					_quakesRemove.Add(cameraQuake);
				}
			}

			// Removal goes through a second list because changing _cameraQuakes inside its own
			// foreach would throw.
			foreach (ICameraQuake quake in _quakesRemove) {
				_cameraQuakes.Remove(quake);
			}

			_quakesRemove.Clear();
		}

		Origin.Pos = pos;
	}

	/// <summary>
	/// With ScreenAspect 1.5, a value of 2 becomes 2 * 1.5 / 1.333 = 2.25.
	/// </summary>
	public float CorrectProportion(float value) {
		return value * ScreenAspect / (4f / 3f);
	}

	private static GameCamera _instance;
	private readonly List<ICameraQuake> _cameraQuakes = new List<ICameraQuake>();
	private readonly List<ICameraQuake> _quakesRemove = new List<ICameraQuake>();
}
