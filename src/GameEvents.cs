/*
 * Raises HellCircleChanged for its subscribers; with none, OnHellCircleChanged does nothing.
 */
using System;

public class GameEvents
{
    public event Action HellCircleChanged;

    public void OnHellCircleChanged()
    {
        if (HellCircleChanged != null)
            HellCircleChanged();
    }
}
