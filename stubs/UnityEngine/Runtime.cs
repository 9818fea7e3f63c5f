// Stand-in for Unity's engine (UnityEngine): time, input, logging, saved preferences and resources.
// Not Unity's code; a plain replacement so that the scripts build and run without Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Set by UnityHost.RunFrame: deltaTime is the frame's length times timeScale.</summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    /// <summary>The host, standing for the device, sets the mouse position in screen pixels.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    /// <summary>Writes to the console.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { Console.WriteLine("DrawLine " + start + " " + end); }
    }

    /// <summary>Writes what it would draw in the editor's scene view.</summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawWireSphere(Vector3 center, float radius)
        {
            Console.WriteLine("Gizmos.DrawWireSphere " + center + " " + radius + " " + color);
        }
    }

    /// <summary>Keys kept in PlayerPrefs.json in the working folder: read on first use, written by Save.</summary>
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.json";
        private static Dictionary<string, string> _values;

        private static Dictionary<string, string> Values
        {
            get
            {
                return _values ?? (_values = File.Exists(FileName)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName))
                    : new Dictionary<string, string>());
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var value) ? value : defaultValue;
        }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

        public static void Save() { File.WriteAllText(FileName, JsonSerializer.Serialize(Values)); }

        public static void DeleteAll() { Values.Clear(); }
    }

    /// <summary>Returns the asset the host registered under a path (UnityHost.AddAsset), null for any other.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Assets.TryGetValue(path, out var asset) ? asset : null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        public static void UnloadUnusedAssets()
        {
        }
    }
}
