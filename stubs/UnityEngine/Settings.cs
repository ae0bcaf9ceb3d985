// A plain stand-in for the Unity engine, not the engine: PlayerPrefs kept in memory, Application,
// Screen, QualitySettings, Debug, Resources and the attributes the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) => prefs.Remove(key);
        public static void DeleteAll() => prefs.Clear();
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>Host-only: set once a script asked to quit.</summary>
        public static bool quitRequested { get; set; }
        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        /// <summary>The host's screen size, 1280 x 720 unless set.</summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class QualitySettings
    {
        static int level;
        public static int vSyncCount { get; set; }
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        /// <summary>Every live object of the type, inactive ones too; a GameObject[] for GameObject.</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var found = Host.objects.FindAll(g => type.IsInstanceOfType(g));
            return type == typeof(GameObject) ? found.ToArray() : found.ConvertAll(g => (Object)g).ToArray();
        }
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
}
