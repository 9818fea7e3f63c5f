using UnityEngine;

/// <summary>
/// Allows to track game usability by logging some custom events.
/// </summary>
public abstract class StatAgent
{
    /// <summary>
    /// Null until Init is called, so Instance may return null.
    /// </summary>
    static StatAgent _instance;

    public static StatAgent Instance { get { return _instance; } }

	/// <summary>
	/// A second Init replaces the earlier agent after a warning instead of rejecting it.
	/// </summary>
	public static void Init(StatAgent sa)
	{
	    if (_instance != null)
	    {
	        Debug.LogWarning("StatAgent already initialized!");
	    }

	    _instance = sa;
	}

    /// <summary>
    /// Attaches event to specific moment in game flow.
    /// </summary>
    /// <param name="name">Event's name</param>
    public abstract void LogEvent(string name);

    /// <summary>
    /// Begins the tracking of time, spend on event.
    /// </summary>
    /// <param name="name">Event's name</param>
    public abstract void BeginTimedEvent(string name);


    /// <summary>
    /// Stops the tracking of time, spend on event.
    /// </summary>
    /// <param name="name">Event's name</param>
    public abstract void EndTimedEvent(string name);
}
