using UnityEngine;


/// <summary>
/// The simple stub, which prints stat info to console log.
/// </summary>
public class StatAgentStub : StatAgent
{
    /// <summary>
    /// Every method here only logs; no time is measured between Begin and End.
    /// </summary>
    public override void LogEvent(string name)
    {
        Log.Info("event: " + name);
    }

    public override void BeginTimedEvent(string name)
    {
        Log.Info("begin timed event: " + name); 
    }

    public override void EndTimedEvent(string name)
    {
        Log.Info("end timed event: " + name);
    }
}
