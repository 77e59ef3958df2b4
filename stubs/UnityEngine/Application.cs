// Stand-in for the Unity engine's Application, Screen, SystemInfo, PlayerPrefs, Resources and
// TextAsset. Resources are read from the Resources folder beside the program, where the data
// files that ship under the main code are copied.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
        WSAPlayerX86 = 18,
        WSAPlayerX64 = 19,
        WSAPlayerARM = 20,
    }

    public enum UserAuthorization
    {
        WebCam = 1,
        Microphone = 2,
    }

    public static class Application
    {
        /// <summary>Where the program writes its files; the start sets it to the output folder.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "Program");

        public static string dataPath => AppContext.BaseDirectory;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string temporaryCachePath => Path.GetTempPath();
        /// <summary>
        /// Always LinuxPlayer here, whatever the host; the engine reports the platform it is
        /// actually running on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string version => "1.0";
        public static string productName => "Program";
        public static string companyName => "";
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => false;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }

        /// <summary>Set once Quit is called; the start ends its run when it sees it.</summary>
        public static bool QuitRequested { get; private set; }

        /// <summary>
        /// Only sets the flag; the engine's Quit closes the player.
        /// </summary>
        public static void Quit() => QuitRequested = true;

        /// <summary>
        /// Only logs the address; the engine opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        /// <summary>
        /// Always true here, with no permission asked, unlike the engine.
        /// </summary>
        public static bool HasUserAuthorization(UserAuthorization mode) => true;

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) => new AsyncOperation();
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        /// <summary>
        /// A fixed 96 here; the engine reports the display's own.
        /// </summary>
        public static float dpi => 96f;
    }

    public static class SystemInfo
    {
        public static string processorType => "";
        public static string deviceUniqueIdentifier => "stand-in-device";
        public static string deviceModel => "stand-in";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and Save does nothing, unlike the engine, which keeps them on
        /// disk between runs.
        /// </summary>
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static bool HasKey(string key) => _values.ContainsKey(key);
        public static void DeleteKey(string key) => _values.Remove(key);
        public static void DeleteAll() => _values.Clear();
        public static void Save() { }
        public static void SetInt(string key, int value) => _values[key] = value;
        public static void SetFloat(string key, float value) => _values[key] = value;
        public static void SetString(string key, string value) => _values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => _values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => _values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
    }

    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        public TextAsset() : this("") { }

        public TextAsset(string text)
        {
            _bytes = System.Text.Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes) => _bytes = bytes;

        public string text => System.Text.Encoding.UTF8.GetString(_bytes);

        public byte[] bytes => _bytes;

        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>The folder that Load reads from.</summary>
        public static string Root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(Object));

        /// <summary>
        /// The engine loads the real asset; here only a text asset is read from the file, and any
        /// other type is a blank placeholder.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            string file = Find(path);
            if (file == null)
            {
                return null;
            }
            return MakeAsset(type, Path.GetFileNameWithoutExtension(file), () => File.ReadAllBytes(file));
        }

        /// <summary>A text asset of the bytes, or a blank placeholder of another type; null if not a type.</summary>
        internal static Object MakeAsset(Type type, string name, Func<byte[]> bytes)
        {
            Object asset = type == typeof(Object) || type == typeof(TextAsset)
                ? new TextAsset(bytes())
                : (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir))
            {
                return new T[0];
            }
            return Directory.GetFiles(dir)
                .Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f))))
                .Where(a => a != null).ToArray();
        }

        private static string Find(string path)
        {
            string full = Path.Combine(Root, path);
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir))
            {
                return null;
            }
            return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f).FirstOrDefault();
        }
    }
}
