// Stand-in for the Unity engine, not Unity's code: screen, platform, clock, input, log, assets and saved preferences.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Screen size and platform are plain fields fixed at 480 by 800 and Android, where Unity
    /// reports the real device.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        IPhonePlayer,
        Android
    }

    public static class Screen
    {
        public static int width = 480;
        public static int height = 800;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit()");
            Engine.quitting = true;
        }

        // There is no browser here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("Application.OpenURL(" + url + ")");
        }
    }

    public static class Time
    {
        /// <summary>
        /// Follows the simulated clock of 0.02 s a frame, not wall time.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Engine.now; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("Debug.Log(" + message + ")");
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    // A click at pixel (x, y), origin bottom-left, is for one frame both the mouse button and one touch.
    public static class Input
    {
        internal static Vector2? click;
        internal static bool back;

        /// <summary>
        /// Outside a click frame this gives (0, 0), whereas Unity keeps the pointer's last
        /// position.
        /// </summary>
        public static Vector3 mousePosition { get { return click ?? new Vector2(); } }
        public static int touchCount { get { return click.HasValue ? 1 : 0; } }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && click.HasValue;
        }

        public static Touch GetTouch(int index)
        {
            // The index is ignored.
            return new Touch { phase = TouchPhase.Began, position = click.Value };
        }

        public static bool GetKey(KeyCode key)
        {
            return key == KeyCode.Escape && back;
        }

        internal static void Clear()
        {
            click = null;
            back = false;
        }
    }

    // Loads the blank placeholders copied beside the build: an asset where a file of that path exists, else null.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset;
            if (!loaded.TryGetValue(path, out asset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
                var folder = Path.GetDirectoryName(file);
                if (Directory.Exists(folder) && Directory.GetFiles(folder, Path.GetFileName(file) + ".*").Length > 0)
                {
                    asset = (Object)Activator.CreateInstance(systemTypeInstance);
                    asset.name = path;
                }
                loaded[path] = asset;
            }
            return asset;
        }

        /// <summary>
        /// Frees nothing: the cache in loaded keeps every asset and every miss.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }
    }

    // The values live in a small text file that the player names, so that records survive a restart.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        public static string GetString(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static float GetFloat(string key)
        {
            object value;
            return values.TryGetValue(key, out value) && value is float ? (float)value : 0;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        static void Set(string key, object value)
        {
            // Each Set rewrites the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or a normal quit.
            values[key] = value;
            if (file == null)
                return;
            var lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "\t" + (pair.Value is float ? "float\t" + ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : "string\t" + pair.Value));
            File.WriteAllLines(file, lines);
        }

        // The player's file, or none: then the values start empty and are not kept.
        internal static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path))
                return;
            foreach (var line in File.ReadAllLines(path))
            {
                var parts = line.Split('\t');
                values[parts[0]] = parts[1] == "float" ? (object)float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2];
            }
        }
    }
}
