// Stand-in for UnityEngine's static services that src/ calls: Time, Input (set by the host for one
// frame), PlayerPrefs (in memory for the run), QualitySettings, Screen and Application (they keep what
// they were asked, so the host can read it; nothing is opened or quit here).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1;

        /// <summary>
        /// This is a fixed frame length scaled by timeScale; Unity's deltaTime is the measured
        /// frame time.
        /// </summary>
        public static float deltaTime => Runtime.frame * timeScale;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool pressed, held;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        /// <summary>
        /// Only button 0 is tracked here, and any other button reads false; Unity reports every
        /// mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        internal static void Clear()
        {
            keys.Clear();
            axes.Clear();
            pressed = held = false;
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> all = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => all.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => all[key] = value;

        public static string GetString(string key, string defaultValue) => all.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => all[key] = value;
    }

    public static class QualitySettings
    {
        static int level;

        public static void SetQualityLevel(int index) => level = index;

        public static int GetQualityLevel() => level;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Application
    {
        internal static bool quit;
        internal static string url;

        public static void Quit() => quit = true;

        public static void OpenURL(string url) => Application.url = url;
    }
}
