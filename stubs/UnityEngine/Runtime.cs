// Stand-in for the Unity engine: time, logging, application paths, PlayerPrefs, Resources, Input,
// assets and the attributes that the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        /// <summary>
        /// realtimeSinceStartup returns the simulated game time, so it follows timeScale; Unity's
        /// counts real seconds since start.
        /// </summary>
        public static float realtimeSinceStartup { get { return time; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance()
        {
            // Each frame moves time by a fixed step, 1/30 s when no target frame rate is set.
            // Unity measures the real length of each frame.
            int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
            deltaTime = 1f / rate * timeScale;
            time += deltaTime;
            frameCount++;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public static class Debug
    {
        internal static void Write(string level, object message)
        {
            string text = level + (message == null ? "Null" : message.ToString());
            lock (Engine.log) Engine.log.Add(text);
            if (Environment.GetEnvironmentVariable("UNITY_LOG") == "1") Console.Error.WriteLine(text);
        }

        public static void Log(object message) { Write(string.Empty, message); }
        public static void LogError(object message) { Write("Error: ", message); }
    }

    public static class Application
    {
        // the folder of persistentDataPath is a setting: UNITY_DATA, or Host.DataPath
        internal static string dataFolder;

        public static int targetFrameRate { get; set; } = -1;
        public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Assets"); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }

        public static string persistentDataPath
        {
            get
            {
                string dir = dataFolder ?? Environment.GetEnvironmentVariable("UNITY_DATA") ?? Path.Combine(AppContext.BaseDirectory, "persistent");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static bool isQuitting { get; internal set; }

        public static void Quit()
        {
            if (isQuitting) return;
            isQuitting = true;
            foreach (MonoBehaviour mb in Engine.behaviours.ToArray())
                if (!mb.destroyed) Engine.CallMethod(mb, "OnApplicationQuit", null);
        }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { values = null; }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int i = line.IndexOf('=');
                            if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
                        }
                }
                return values;
            }
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)));
        }

        /// <summary>
        /// Each set writes the whole file at once. Unity keeps changes in memory until Save or a
        /// normal quit.
        /// </summary>
        private static void Set(string key, string value) { Values[key] = value; Save(); }

        public static string GetString(string key) { return GetString(key, string.Empty); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v; int r; return Values.TryGetValue(key, out v) && int.TryParse(v, out r) ? r : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(GameObject)); }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
            {
                GameObject prefab = Layout.Prefab(path);
                if (prefab != null) return prefab;
                type = typeof(GameObject);
            }
            // a path the layout does not describe gives a blank placeholder named after it
            return Layout.Asset(path, type);
        }
    }

    // ---- assets: blank placeholders ----

    public class Sprite : Object { }
    /// <summary>
    /// Find makes a new shader for any name. Unity gives null when no shader has that name.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) { return new Shader { name = name }; } }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        private readonly Dictionary<string, object> props = new Dictionary<string, object>();

        public Material() { }
        /// <summary>
        /// The shader argument is dropped. Unity's constructor makes the material with that shader.
        /// </summary>
        public Material(Shader shader) { }

        public void SetColor(string prop, Color c) { props[prop] = c; if (prop == "_Color") color = c; }
    }

    // ---- attributes ----

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
}
