/*
 * Sets Unity's global Time.timeScale from a nesting pause counter and a set of named TimeScale
 * factors; any pause change or factor change recomputes it.
 */
using UnityEngine;

using System.Collections.Generic;

public class TimeManager
{
    private static TimeManager _instance;

    private int _pauseCounter;
    private readonly Dictionary<string, TimeScale> _scalesMap = new Dictionary<string, TimeScale>(); 


    public static TimeManager Instance
    {
        get { return _instance ?? (_instance = new TimeManager()); }
    }

    public void SetPause(bool pause)
    {
        Log.Info("pause: " + pause);

        // Pauses nest: two true calls and one false call still leave the game paused.
        _pauseCounter += pause ? 1 : -1;
        OnTimeChanged();
    }

    public bool IsPaused()
    {
        return _pauseCounter > 0;
    }

    public TimeScale GetScaleItem(string name)
    {
        TimeScale scale;
        if (!_scalesMap.ContainsKey(name))
        {
            scale = new TimeScale();
            // A scale is created on first request and subscribed, so later Scale changes recompute
            // the global scale.
            scale.ChangeHandlers += OnTimeChanged;
            _scalesMap.Add(name, scale);
        }
        else
        {
            scale = _scalesMap[name];
        }

        return scale;
    }


    private void OnTimeChanged()
    {
        if (IsPaused())
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
            foreach (var scale in _scalesMap.Values)
            {
                // Factors multiply, so 0.5 and 2 give 1; while paused, the scale is 0 regardless.
                Time.timeScale *= scale.Scale;
            }
        }
    }

    public void CancelAllScales()
    {
        foreach (var scale in _scalesMap.Values)
        {
            scale.Scale = 1;
        }
    }
}
