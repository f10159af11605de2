// Stand-in of the Unity engine: value types and static services, with only what the game's scripts
// call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        internal float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        static Vector3 Scale(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);

        /// <summary>Turns a's direction toward b's by t of the angle between them, and its length
        /// toward b's by t.</summary>
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float la = a.magnitude, lb = b.magnitude;
            if (la == 0 || lb == 0)
                return a + Scale(b - a, t);
            var ua = Scale(a, 1 / la);
            var ub = Scale(b, 1 / lb);
            float angle = MathF.Acos(Math.Clamp(ua.x * ub.x + ua.y * ub.y + ua.z * ub.z, -1, 1));
            var dir = angle < 1e-5f ? ua + Scale(ub - ua, t)
                : Scale(ua, MathF.Sin((1 - t) * angle) / MathF.Sin(angle)) + Scale(ub, MathF.Sin(t * angle) / MathF.Sin(angle));
            return Scale(dir, (la + (lb - la) * t) / dir.magnitude);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        static Quaternion Axis(float degrees, float ax, float ay, float az)
        {
            float half = degrees * MathF.PI / 360;
            float s = MathF.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, MathF.Cos(half));
        }

        /// <summary>Rotates about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Mul(Axis(y, 0, 1, 0), Mul(Axis(x, 1, 0, 0), Axis(z, 0, 0, 1)));

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }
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

        public override string ToString() => $"({x:F0}, {y:F0}, {width:F0}, {height:F0})";
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public enum KeyCode { Escape, Y }

    public static class Mathf
    {
        public static float Min(float a, float b) => MathF.Min(a, b);

        public static float Round(float f) => MathF.Round(f);
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 1 here, so every run draws the same sequence, unlike Unity, whose generator
        /// starts from a varying seed.
        /// </summary>
        internal static System.Random numbers = new System.Random(1);

        public static int Range(int min, int max) => numbers.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>
        /// Fixed at a sixtieth of timeScale in this stub, unlike Unity, where deltaTime is the
        /// measured time of the last frame scaled by timeScale; a timeScale of 0 therefore gives
        /// exactly 0.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain settable fields in this stub; in Unity they are read-only properties
        /// that report the actual display.
        /// </summary>
        public static int width = 480, height = 800;
    }

    public static class Input
    {
        internal static bool wasPressed;

        public static Vector3 mousePosition => Host.pointer;

        /// <summary>
        /// Only button 0 is ever reported here, whereas Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Host.pressed;

        public static bool GetMouseButtonDown(int button) => button == 0 && Host.pressed && !wasPressed;

        public static bool GetMouseButtonUp(int button) => button == 0 && !Host.pressed && wasPressed;

        public static bool GetKey(KeyCode key) => Host.keys.Contains(key);
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box of an active object that the ray meets within the
        /// distance (slab test).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = default;
            float nearest = float.MaxValue;
            foreach (var box in Host.Boxes())
            {
                var centre = box.transform.position + box.center;
                float near = 0, far = distance;
                for (int axis = 0; axis < 3 && near <= far; axis++)
                {
                    float o = ray.origin[axis], d = ray.direction[axis], lo = centre[axis] - box.size[axis] / 2, hi = centre[axis] + box.size[axis] / 2;
                    if (d == 0)
                    {
                        if (o < lo || o > hi)
                            far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near < nearest)
                {
                    nearest = near;
                    hit.transform = box.transform;
                }
            }
            return hit.transform != null;
        }
    }

    public sealed class GUIStyleState
    {
        public Texture2D background;
    }

    public sealed class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    /// <summary>Records each label of the frame: its texture's name, or its text, or its style's
    /// background name.</summary>
    public static class GUI
    {
        public static void Label(Rect position, Texture image) => Host.Draw(position, image?.name);

        public static void Label(Rect position, string text, GUIStyle style) => Host.Draw(position, text != "" ? text : style.normal.background?.name);
    }

    public static class Application
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Host.loading = name;

        public static void Quit()
        {
            Host.quit = true;
            Host.Tell("quit");
        }

        public static void OpenURL(string url) => Host.Tell("open " + url);
    }

    /// <summary>Ints kept in a file, PLAYERPREFS_FILE or PlayerPrefs.txt in the user's data
    /// folder.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, int> values;

        internal static void Open()
        {
            path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "game", "PlayerPrefs.txt");
            values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    Open();
                return values;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            if (Values.TryGetValue(key, out var old) && old == value)
                return;
            values[key] = value;
            // Each change is written to the file at once in this stub, unlike Unity, which writes
            // PlayerPrefs to disk on Save or when the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }
}
