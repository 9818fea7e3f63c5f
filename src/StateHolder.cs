/*
 * Swaps states, calling Exit on the old state before Enter on the new one.
 */
using UnityEngine;

public class StateHolder<T> where T : IState
{
	private T _state;

	public void SetState(T state)
	{
		if (_state != null) _state.Exit();
		_state = state;
		if (_state != null) _state.Enter();
	}

	public T State
	{
		get { return _state; }
	}
}
