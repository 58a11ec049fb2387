// Stand-in for the Unity platform services (UnityEngine): Application, Screen, PlayerPrefs kept in a
// file under the persistent data path, Resources loading TextAssets from src/Resources (copied to
// the output folder), the immediate-mode GUI (draws nothing) and the Android bridge (no device).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        private static string _persistentDataPath;

        /// <summary>
        /// Unity reports the version from the player settings and the platform actually running;
        /// here both values are fixed.
        /// </summary>
        public static string version => "1.0.0";
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>GAME_DATA_PATH when set, else a folder in the user's local data.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null)
                {
                    _persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
                        ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "idle-disasters");
                }
                return _persistentDataPath;
            }
            // Unity's persistentDataPath is read-only, so this setter is extra. It also drops the
            // cached preferences, so the next PlayerPrefs read loads playerprefs.json from the new
            // folder.
            set
            {
                _persistentDataPath = value;
                PlayerPrefs.Unload();
            }
        }

        public static void OpenURL(string url) { Debug.Log("[device] open url: " + url); }

        public static void Quit() { Engine.Quit(); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, JsonElement> _values;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.json");

        private static Dictionary<string, JsonElement> Values
        {
            get
            {
                if (_values == null)
                {
                    _values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JsonElement>();
                }
                return _values;
            }
        }

        internal static void Unload() { _values = null; }

        private static void Set(string key, object value)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            // Every set rewrites the whole file at once. Unity keeps changes in memory until Save
            // or a normal quit.
            Save();
        }

        public static void SetString(string key, string value) => Set(key, value);

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key)) Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            if (_values == null) return;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(_values));
        }
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);

        public TextAsset(string name, byte[] bytes)
        {
            this.name = name;
            this.bytes = bytes;
        }
    }

    public class Texture : Object { }

    public class AssetBundle : Object { }

    public static class Resources
    {
        /// <summary>The Resources folder copied beside the program.</summary>
        public static string root => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Loads Resources/path; as in the engine, the path may leave out the extension.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(root, path);
            if (!File.Exists(file))
            {
                string dir = Path.GetDirectoryName(file);
                string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*") : Array.Empty<string>();
                if (found.Length == 0) return null;
                file = found[0];
            }
            // Every file comes back as a TextAsset, so asking for any other type gives null. Unity
            // would load the asset of the type asked for.
            return new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)) as T;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            Engine.AddSystem(Complete);
            void Complete(float dt)
            {
                op.isDone = true;
                Engine.systems.Remove(Complete);
            }
            return op;
        }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Box(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
    }

    /// <summary>
    /// The Android bridge: this machine is no Android device, so a Java object is a stand-in
    /// whose calls do nothing.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("[device] java " + methodName + " skipped: no Android runtime");
        }

        public FieldType GetStatic<FieldType>(string fieldName) => typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject() : default;

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
