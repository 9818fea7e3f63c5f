/*
 * Forwards info and warning messages to Debug.Log and Debug.LogWarning.
 */
using UnityEngine;

public static class Log
{
    public static void Info(string message)
    {
        Debug.Log(message);
    }

    public static void Warning(string message)
    {
        Debug.LogWarning(message);
    }
}
