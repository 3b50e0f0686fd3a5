// Stand-in for the Unity engine's value types, attributes, assets and static services
// (Time, Screen, Input, GUI, Debug). Setters marked host-only are not in the engine.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

        /// <summary>
        /// Exact float comparison here, while Unity's Vector2 == also counts two vectors that lie
        /// within a tiny distance of each other as equal.
        /// </summary>
        public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }

        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector2 v && this == v; }

        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// All three parts must match exactly, while Unity's Vector3 == treats vectors closer than
        /// a small tolerance as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }

        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 v && this == v; }

        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    /// <summary>
    /// Only None and Escape exist here; Unity's KeyCode has a member for every key.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { menuItem = itemName; }

        public readonly string menuItem;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }

        public override string ToString() { return text; }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Starts at a fixed 1080 by 1920 and changes only through Set, while Unity reports the
        /// real display size.
        /// </summary>
        public static int width { get; private set; } = 1080;

        public static int height { get; private set; } = 1920;

        /// <summary>Host-only: the device's screen size (a rotation swaps the two).</summary>
        public static void Set(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// Answers true for as long as the key stays in the set, until Clear empties it, while
        /// Unity answers true only in the frame the key went down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        /// <summary>Host-only: the key is down during the next frame.</summary>
        public static void Press(KeyCode key) { down.Add(key); }

        internal static void Clear() { down.Clear(); }
    }

    [Serializable]
    public class GUIStyleState
    {
        public Color textColor;
    }

    [Serializable]
    public class GUIStyle
    {
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        private static Vector2? click;
        private static List<KeyValuePair<Rect, string>> drawing = new List<KeyValuePair<Rect, string>>();

        /// <summary>Host-only: the buttons drawn in the last frame's OnGUI, with their labels.</summary>
        public static List<KeyValuePair<Rect, string>> Drawn { get; private set; } = new List<KeyValuePair<Rect, string>>();

        /// <summary>Host-only: a tap at a screen point (origin top left) during the next OnGUI.</summary>
        public static void Click(float x, float y) { click = new Vector2(x, y); }

        /// <summary>
        /// The style is ignored and nothing is drawn: the rect and label are only recorded, and a
        /// pending click is consumed by the first button whose rect contains it.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawing.Add(new KeyValuePair<Rect, string>(position, text));
            if (click.HasValue && position.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        internal static void Begin() { drawing = new List<KeyValuePair<Rect, string>>(); }

        internal static void End()
        {
            Drawn = drawing;
            click = null;
        }

        internal static void Clear()
        {
            click = null;
            Drawn = new List<KeyValuePair<Rect, string>>();
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Lines go to Host.Log and, when Host.Echo is set, to the console, instead of Unity's
        /// console.
        /// </summary>
        public static void Log(object message) { Write("Log", message); }

        public static void LogError(object message) { Write("Error", message); }

        public static void LogException(Exception exception) { Write("Exception", exception); }

        private static void Write(string level, object message)
        {
            string line = level + ": " + message;
            Host.Log.Add(line);
            if (Host.Echo) Console.WriteLine(line);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Empty: the scripts import this namespace and call nothing in it.</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Empty: the scripts import this namespace and call nothing in it.</summary>
    public class EventSystem
    {
    }
}
