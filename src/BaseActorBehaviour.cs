/*
 * Base for animated actors. Awake fetches the sprite and animator through overridable hooks, and
 * only when an animator exists attaches a sound trigger and an AnimatorQueue, so AnimQueue is null
 * otherwise. Each frame, unless TimeManager reports a pause, timed actions, the actions queue and
 * then Move run in that order.
 */
using UnityEngine;

public class BaseActorBehaviour : BaseBehaviour {
	private tk2dSprite _sprite;
	private tk2dSpriteAnimator _animator;
	private AnimatorQueue _animQueue;

	public bool IsMoving = true;
	private readonly TimeActions _timeActions = new TimeActions(false);
	private readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();

	/// <summary>
	/// Subclasses may override PrepareSprite or PrepareAnimator to take components from elsewhere
	/// than this object.
	/// </summary>
	protected override void Awake() {
		base.Awake();

		_sprite = PrepareSprite();
		_animator = PrepareAnimator();

		if (_animator != null) {
			USprite.AttachSoundTrigger(_animator);

			_animQueue = new AnimatorQueue(_animator);
		}
	}

	protected virtual tk2dSprite PrepareSprite() {
		return TheObject.GetComponent<tk2dSprite>();
	}

	protected virtual tk2dSpriteAnimator PrepareAnimator() {
		return TheObject.GetComponent<tk2dSpriteAnimator>();
	}

	public AnimatorQueue AnimQueue {
		get { return _animQueue; }
	}

	public TimeActions TimeActions {
		get { return _timeActions; }
	}

	public TimeActionsQueue ActionsQueue {
		get { return _actionsQueue; }
	}

	public tk2dSprite Sprite {
		get { return _sprite; }
	}

	public tk2dSpriteAnimator Animator {
		get { return _animator; }
	}

	/// <summary>
	/// Sealed so the pause check cannot be bypassed; subclasses customise MoveUnpaused or Move
	/// instead.
	/// </summary>
	protected sealed override void Update() {
		if (TimeManager.Instance.IsPaused()) {
			return;
		}

		MoveUnpaused();
	}

	protected virtual void MoveUnpaused() {
		// Setting IsMoving to false also freezes both action timers, not only Move.
		if (IsMoving) {
			_timeActions.Update();
			_actionsQueue.Update(Time.deltaTime);

			Move();
		}
	}

	protected virtual void DrawDebugInfo() {
	}

	protected virtual void Move() {
	}
}
