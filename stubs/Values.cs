// Stand-in for the Unity engine, which is the host and is not rebuilt: value types and the static
// services (input, screen, time, random, saved preferences, logging) that the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
    }

    public static class Mathf
    {
        public static int Abs(int value) => Math.Abs(value);
        public static float Abs(float value) => Math.Abs(value);
        public static float Round(float value) => (float)Math.Round(value);
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>The int range excludes max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
        /// <summary>
        /// Excludes max, because NextDouble is below 1, while Unity's float Range includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step read from Engine.step, where Unity reports the measured time of the last
        /// frame.
        /// </summary>
        public static float deltaTime => Engine.step;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size, where Unity reports the device's actual resolution.
        /// </summary>
        public static int width => 1080;
        public static int height => 1920;
    }

    public enum KeyCode
    {
        A,
        D,
        Escape
    }

    /// <summary>What the device feeds in: the host holds keys and a finger on the screen.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool touching;
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key) => heldKeys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetMouseButton(int button) => button == 0 && touching;

        internal static void Reset()
        {
            heldKeys.Clear();
            keysDown.Clear();
            touching = false;
        }
    }

    public class Camera : Behaviour
    {
        public Camera()
        {
            // The first camera constructed becomes main, where Unity looks up the enabled camera
            // tagged MainCamera.
            main = main ?? this;
        }

        public static Camera main { get; internal set; }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static event Action quitting;
        public static string identifier;

        /// <summary>
        /// Only raises quitting; unlike Unity, this does not end the process.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        internal static void Reset()
        {
            quitting = null;
        }
    }

    /// <summary>A key/value store; kept in a file when one is named, else in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;

        public static void DeleteAll()
        {
            values.Clear();
            file = null;
        }

        /// <summary>Keeps the preferences in this file from now on, starting from what it holds.</summary>
        public static void UseFile(string path)
        {
            file = path;
            if (File.Exists(path))
            {
                foreach (string[] entry in File.ReadAllLines(path).Select(line => line.Split('\t')).Where(entry => entry.Length == 3))
                {
                    values[entry[0]] = entry[1] == "int" ? int.Parse(entry[2]) : entry[2];
                }
            }
        }

        /// <summary>
        /// Writes only after UseFile has named a file, where Unity's Save writes to the platform's
        /// store.
        /// </summary>
        public static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(entry => entry.Key + "\t" + (entry.Value is int ? "int" : "string") + "\t" + entry.Value));
            }
        }
    }
}
