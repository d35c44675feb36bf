// Stand-in for the Unity engine: the small static services and value types that the game's
// scripts call, with only those members.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;

        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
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

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static KeyCode[] pressed = new KeyCode[0];

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
    }

    public static class Application
    {
        /// <summary>
        /// No browser here: the address is logged.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/name.asset beside the program, a Unity text asset: the type named by its
        /// m_EditorClassIdentifier line, and each "  _Field: value" line set on that field.
        /// </summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
            if (!File.Exists(file))
                return null;
            string[][] lines = File.ReadAllLines(file).Where(l => l.StartsWith("  ") && l.Contains(": ")).Select(l => l.Trim().Split(": ", 2)).ToArray();
            string[] typeName = lines.First(l => l[0] == "m_EditorClassIdentifier")[1].Split("::");
            Type type = Type.GetType(typeName[1] + ", " + typeName[0], true);
            ScriptableObject asset = ScriptableObject.CreateInstance(type);
            foreach (string[] line in lines)
            {
                var field = type.GetField(line[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (field != null)
                    field.SetValue(asset, Convert.ChangeType(line[1], field.FieldType, CultureInfo.InvariantCulture));
            }
            asset.name = path;
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only so that the namespace GameTime imports exists; the scripts call nothing in it.
    /// </summary>
    static class SceneManager
    {
    }
}
