// Stand-in for the Unity engine (not Unity's code): value types, Mathf, Random, Screen, Application, Input,
// PlayerPrefs (kept in a file) and Resources (read from the copied Resources folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 : IEquatable<Vector3>
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public bool Equals(Vector3 o) => x == o.x && y == o.y && z == o.z;
        public override bool Equals(object o) => o is Vector3 v && Equals(v);
        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 size => new Vector2(width, height);
    }

    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    // Host side: InitState seeds it, as in Unity.
    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        /// <summary>
        /// Excludes max in this stub, since NextDouble stays below 1; Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
    public enum SystemLanguage { Arabic, English, Russian, Unknown }

    public static class Screen
    {
        /// <summary>
        /// A fixed landscape 1920 by 1080 here, not the device's screen as in Unity.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
        public static ScreenOrientation orientation => ScreenOrientation.LandscapeLeft;
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.scene;
        public static void LoadLevel(string name) => Engine.pending = name;
        public static void Quit() { Console.WriteLine("(the game quits)"); Engine.quit = true; }
        /// <summary>
        /// Prints the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("URL: " + url);

        /// <summary>
        /// Taken from the current culture, with only these four values, where Unity reports the
        /// device language from a much longer list.
        /// </summary>
        public static SystemLanguage systemLanguage => CultureInfo.CurrentCulture.TwoLetterISOLanguageName switch
        {
            "ru" => SystemLanguage.Russian,
            "ar" => SystemLanguage.Arabic,
            "en" => SystemLanguage.English,
            _ => SystemLanguage.Unknown,
        };
    }

    public static class Handheld
    {
        /// <summary>
        /// Prints a line instead of vibrating the device.
        /// </summary>
        public static void Vibrate() => Console.WriteLine("(vibration)");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // The host sets the pointer for one frame; the buttons and touches are cleared after it.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool buttonDown, buttonUp;
        public static Touch[] touches = new Touch[0];
        /// <summary>
        /// Only button 0 is seen; other buttons always read false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
    }

    // Kept in a file, one key a line, so that a second run sees the first run's values; the host may set another path.
    public static class PlayerPrefs
    {
        public static string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ucheb_arabski", "PlayerPrefs.txt");
        static Dictionary<string, string> values;
        static string loaded;

        static Dictionary<string, string> Values
        {
            get
            {
                if (loaded == path) return values;
                loaded = path;
                values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                return values;
            }
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v.StartsWith("s:") ? v.Substring(2) : "";
        public static void SetInt(string key, int value) => Set(key, "i:" + value);
        public static void SetString(string key, string value) => Set(key, "s:" + value);
    }

    // Reads <path>.png as a Sprite and <path>.wav as an AudioClip from the Resources folder beside the program.
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out var o)) return o;
            var file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path) + (type == typeof(Sprite) ? ".png" : ".wav");
            // Only Sprite and AudioClip load; any other type gives null here, while Unity loads
            // any asset type.
            if (!File.Exists(file) || (type != typeof(Sprite) && type != typeof(AudioClip))) return null;
            var b = File.ReadAllBytes(file);
            string name = System.IO.Path.GetFileName(path);
            if (type == typeof(Sprite))
                o = new Sprite { name = name, rect = new Rect(0, 0, BigEndian(b, 16), BigEndian(b, 20)) };
            else
                o = new AudioClip { name = name, length = (float)BitConverter.ToInt32(b, 40) / BitConverter.ToInt32(b, 28) };
            return loaded[(path, type)] = o;
        }

        static int BigEndian(byte[] b, int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
    }
}
