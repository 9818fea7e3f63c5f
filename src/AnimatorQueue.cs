/*
 * Plays named tk2d clips on one animator strictly one after another. Add appends an entry and
 * starts it at once only when nothing is current. The completion handler installed by the
 * constructor runs the current entry's callback and then PlayNext, which pops the head of the list
 * or goes idle.
 */
using System;
using System.Collections.Generic;

public class AnimatorQueue {
	private readonly tk2dSpriteAnimator _animator;
	private AnimationEntry _current = null;
	private readonly List<AnimationEntry> _queue = new List<AnimationEntry>();

	public AnimatorQueue(tk2dSpriteAnimator animator) {
		_animator = animator;

		// Assignment, not +=, so any handler set earlier on this animator is replaced. A finished
		// clip whose name differs from the current entry, such as one played outside the queue, is
		// ignored.
		_animator.AnimationCompleted = (spriteAnimator, clip) => {
			if (_current != null && _current.Name == clip.name) {
				if (_current.OnCompleted != null) {
					_current.OnCompleted();
				}

				PlayNext();
			}
		};
	}

	/// <summary>
	/// Does not stop the clip that is playing; when it finishes, _current is null, so no callback
	/// runs and nothing follows.
	/// </summary>
	public void Clear() {
		_queue.Clear();
		_current = null;
	}

	/// <summary>
	/// Add("a"), then Add("b"): "a" plays at once and "b" waits until "a" completes and its
	/// callback has run.
	/// </summary>
	public void Add(string name, Action onCompleted = null) {
		_queue.Add(new AnimationEntry(name, onCompleted));

		if (_current == null) {
			PlayNext();
		}
	}

	private void PlayNext() {
		if (_queue.Count == 0) {
			_current = null;
		} else {
			_current = _queue[0];
			_animator.Play(_current.Name);
			_queue.RemoveAt(0);
		}
	}

	private class AnimationEntry {
		public readonly string Name;
		public readonly Action OnCompleted;

		public AnimationEntry(string name, Action onCompleted) {
			Name = name;
			OnCompleted = onCompleted;
		}
	}
}
