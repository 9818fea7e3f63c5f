/*
 * Tracks the timed bonuses the duck has collected, at most one per id, and raises events when a
 * bonus starts and when it ends. Catching a bonus whose id is already held calls OnCatch on the
 * stored instance, and no collected event fires. UpdateTime advances each bonus by unscaled frame
 * time, unless the game is paused, and removes those that are no longer active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BonusCollection
{
	private readonly List<ITimeBonusPolicy> _list = new List<ITimeBonusPolicy>();

	public event Action<ITimeBonusPolicy> BonusCollectedHandlers;
	public event Action<ITimeBonusPolicy> BonusCompletedHandlers;

	public void CollectBonus(ITimeBonusPolicy bonus, DuckBehaviour duck)
	{
		ITimeBonusPolicy item = _list.FirstOrDefault(timeBonusPolicy => timeBonusPolicy.Id == bonus.Id);
		if (item != null)
		{
			item.OnCatch(duck);
		}
		else
		{
			bonus.OnCatch(duck);
			_list.Add(bonus);
			if (BonusCollectedHandlers != null) BonusCollectedHandlers(bonus);
		}
	}

	public bool IsPresent(string id)
	{
		return _list.FindIndex(timeBonusPolicy => timeBonusPolicy.Id == id) >= 0;
	}

	public bool RemoveBonus(string id)
	{
		int index = _list.FindIndex(timeBonusPolicy => timeBonusPolicy.Id == id);
		if (index >= 0)
		{
			RemoveBonus(index);
			return true;
		}
		return false;
	}

	public void UpdateTime()
	{
		if (TimeManager.Instance.IsPaused())
			return;

		// Looping backwards keeps the indices valid while items are removed.
		for (int i = _list.Count - 1; i >= 0; i--)
		{
			ITimeBonusPolicy bonus = _list[i];
			bonus.UpdateTime(Time.unscaledDeltaTime);
			if (!bonus.Active)
			{
				RemoveBonus(i);
			}
		}
	}

	private void RemoveBonus(int index)
	{
		ITimeBonusPolicy item = _list[index];
		_list.RemoveAt(index);
		if (BonusCompletedHandlers != null) BonusCompletedHandlers(item);
	}
}
