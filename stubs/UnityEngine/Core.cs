// Stand-in for Unity (UnityEngine), not the engine: values, prefs, input, logging and the static
// settings that the game calls. What the engine would show or do (a URL, quitting) is kept to be read.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    /// <summary>Holds a rotation as Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode
    {
        None,
        Escape,
        K,
    }

    public static class Input
    {
        // Each held key with the frame in which it went down.
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);
        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out var frame) && frame == Time.frameCount;
        /// <summary>
        /// Only the names of this stub's three KeyCode members parse, ignoring case, and any other
        /// name throws ArgumentException; Unity accepts the names of all its keys.
        /// </summary>
        public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));

        /// <summary>The host's side: the player holds or releases a key before the next frame.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (!down) held.Remove(key);
            else if (!held.ContainsKey(key)) held[key] = Time.frameCount + 1;
        }

        internal static void Reset() => held.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Application
    {
        /// <summary>The last URL the game opened.</summary>
        public static string openedURL;
        /// <summary>Whether the game asked to quit.</summary>
        public static bool quitRequested;

        /// <summary>Placeholder bundle identifier and company name.</summary>
        public static string identifier => "com.DefaultCompany.Game";
        public static string companyName => "DefaultCompany";

        /// <summary>
        /// Unity gives the game's data folder here; this stub gives a folder under the system temp
        /// path and creates it on every read.
        /// </summary>
        public static string dataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "unity-stand-in-data")).FullName;

        public static void LoadLevel(string name) => Engine.RequestLoad(name);
        public static void Quit() => quitRequested = true;
        public static void OpenURL(string url) => openedURL = url;

        internal static void Reset()
        {
            openedURL = null;
            quitRequested = false;
        }
    }

    public static class Physics
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
            if (ignore) ignored.Add(pair);
            else ignored.Remove(pair);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) => m_Type0 = requiredComponent;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);
    }
}
