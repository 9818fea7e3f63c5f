/*
 * Turns the object by _speed per second of scaled game time, so it stops while timeScale is zero.
 */
using UnityEngine;

public class RotationBehaviour : BaseBehaviour {
	[SerializeField]
	private float _speed;

	protected override void Update() {
		base.Update();

		Origin.Angle += _speed * Time.deltaTime;
	}
}
