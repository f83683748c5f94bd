// Stand-in for Unity's platform services: Application, Debug, PlayerPrefs, SystemInfo, Screen, Input, GUI/GUILayout, AndroidJava*.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11, IPhonePlayer = 8, LinuxPlayer = 13 }

    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        /// <summary>Raised for every Debug log line (as in Unity).</summary>
        public static event LogCallback logMessageReceived;
        /// <summary>
        /// Passes an empty stack trace, where Unity supplies the captured trace of the log call.
        /// </summary>
        internal static void Log(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);

        public static bool isPlaying => true;
        public static bool isEditor => false;
        /// <summary>
        /// Always LinuxPlayer whatever the host, unlike Unity, which reports the platform the
        /// player actually runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        /// <summary>
        /// A fixed string here, where Unity returns the version set for the built application.
        /// </summary>
        public static string version => "1.0";
        public static string dataPath => EngineHost.DataPath;
        public static string streamingAssetsPath => Path.Combine(EngineHost.DataPath, "StreamingAssets");
        /// <summary>
        /// Both folders are created under the data path on first read, unlike Unity, which uses its
        /// own per-user locations.
        /// </summary>
        public static string persistentDataPath => Dir("Persistent");
        public static string temporaryCachePath => Dir("Cache");
        static string Dir(string n) { var d = Path.Combine(EngineHost.DataPath, n); Directory.CreateDirectory(d); return d; }
        public static void Quit() => EngineHost.Quit();
        /// <summary>
        /// Only logs the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        /// <summary>No advertising ID on a desktop player: returns false and never calls back.</summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback callback) => false;
    }

    public static partial class Debug
    {
        static void Write(LogType type, object message, Object context = null)
        {
            var text = message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.Log(text, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message, context);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message, context);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message, context);
        public static void LogException(Exception e) => Write(LogType.Exception, e);
        public static void LogException(Exception e, Object context) => Write(LogType.Exception, e, context);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) Write(LogType.Assert, message, context); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    /// <summary>Kept in memory; Save (and the quit, EngineHost.Quit) writes them to DataPath/PlayerPrefs.json, which is read back at first use.</summary>
    public static partial class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;
        static string FilePath => Path.Combine(EngineHost.DataPath, "PlayerPrefs.json");
        static Dictionary<string, JsonElement> P => prefs ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
        internal static void Clear() => prefs = null;
        static void Set(string key, object v) => P[key] = JsonSerializer.SerializeToElement(v);
        public static void SetString(string key, string value) => Set(key, value);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => P.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => P.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => P.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static bool HasKey(string key) => P.ContainsKey(key);
        public static void DeleteKey(string key) => P.Remove(key);
        public static void DeleteAll() => P.Clear();
        public static void Save()
        {
            Directory.CreateDirectory(EngineHost.DataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(P));
        }
    }

    public static partial class SystemInfo
    {
        /// <summary>
        /// Fixed values, unlike Unity, which reports the real memory and device model.
        /// </summary>
        public static int systemMemorySize => 4096;
        public static string deviceModel => "PC";
        public static string deviceName => Environment.MachineName;
    }

    public static partial class Screen
    {
        /// <summary>
        /// Settable here with a fixed 1280 by 720 default, while Unity's width and height are
        /// read-only and report the real window size.
        /// </summary>
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, LeftShift = 304, RightShift = 303, Mouse0 = 323 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public partial struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>No input device: nothing is pressed or touched.</summary>
    public static partial class Input
    {
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
        public static bool GetKey(KeyCode key) => false;
        public static bool GetMouseButton(int button) => false;
        public static bool GetMouseButtonDown(int button) => false;
        public static bool GetMouseButtonUp(int button) => false;
    }

    public partial class GUIStyle { public GUIStyle() { } public GUIStyle(GUIStyle other) { } public int fontSize { get; set; } }
    public partial class GUILayoutOption { }
    /// <summary>Immediate-mode GUI draws nothing; buttons are never clicked.</summary>
    public static partial class GUI
    {
        public static void Label(Rect position, string text) { }
        public static bool Button(Rect position, string text) => false;
        public static Color color { get; set; } = Color.white;
    }
    public static partial class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) => false;
        public static void Space(float pixels) { }
        public static string TextArea(string text, params GUILayoutOption[] options) => text;
        public static GUILayoutOption Width(float w) => new GUILayoutOption();
        public static GUILayoutOption Height(float h) => new GUILayoutOption();
    }

    /// <summary>No Java VM on a desktop player: creating one throws, as Unity does off Android.</summary>
    public partial class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) => throw new PlatformNotSupportedException("AndroidJavaObject " + className);
        protected AndroidJavaObject() { }
        public T Call<T>(string methodName, params object[] args) => throw new PlatformNotSupportedException(methodName);
        public void Call(string methodName, params object[] args) => throw new PlatformNotSupportedException(methodName);
        public T GetStatic<T>(string fieldName) => throw new PlatformNotSupportedException(fieldName);
        public void Dispose() { }
    }
    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw new PlatformNotSupportedException("AndroidJavaClass " + className);
    }
}
