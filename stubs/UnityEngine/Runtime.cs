// Stand-in for the Unity engine's static services (PlayerPrefs, Input, KeyCode, Time, Random,
// Debug, Application, WaitForSeconds). Time is simulated: every frame lasts Time.deltaTime.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Values kept in memory for the run, shared by every scene.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) && value is int number ? number : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object value) && value is string text ? text : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum KeyCode
    {
        Return,
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static bool clicked;

        /// <summary>True in the frame the key goes down.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        /// <summary>True while the key is held.</summary>
        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        /// <summary>True in the frame of a click (button 0 is the only one the host clicks).</summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && clicked;
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 60f; }
        }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>A whole number from min to max - 1.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        /// <summary>Kept for the host to print after the frame.</summary>
        public static void Log(object message)
        {
            EngineHost.log.Add(message == null ? "Null" : message.ToString());
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
