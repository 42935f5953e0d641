// Stand-in for the Unity player's services: Time, Application, Debug, PlayerPrefs (kept in a
// file), SceneManager with AsyncOperation, Screen, Input and the immediate-mode GUI button.
// Settings come from environment variables (see Settings) and may be changed by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Settings
    {
        /// <summary>UNITY_PREFS_FILE: where PlayerPrefs are kept (default ~/.sniper_playerprefs.json).</summary>
        public static string PrefsFile = Environment.GetEnvironmentVariable("UNITY_PREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".sniper_playerprefs.json");
        /// <summary>UNITY_WEB_ADDRESS: scheme, host and port on this machine that every web request goes to; none: requests fail.</summary>
        public static string WebAddress = Environment.GetEnvironmentVariable("UNITY_WEB_ADDRESS");
        /// <summary>UNITY_PLATFORM: a RuntimePlatform name (default Android).</summary>
        public static RuntimePlatform Platform = Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform p) ? p : RuntimePlatform.Android;
        /// <summary>UNITY_DEBUG_BUILD: 1 makes Debug.isDebugBuild true.</summary>
        public static bool DebugBuild = Environment.GetEnvironmentVariable("UNITY_DEBUG_BUILD") == "1";
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static float realtimeSinceStartup { get; private set; }
        public static float timeScale = 1;
        public static int frameCount { get; private set; }
        internal static void Advance()
        {
            frameCount++;
            deltaTime = Engine.FrameTime * timeScale;
            time += deltaTime;
            realtimeSinceStartup += Engine.FrameTime;
        }
        internal static void Reset() { time = deltaTime = realtimeSinceStartup = 0; frameCount = 0; timeScale = 1; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, WindowsPlayer, OSXEditor, LinuxPlayer }

    public static class Application
    {
        public static RuntimePlatform platform => Settings.Platform;
        public static bool isEditor => platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor;
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitCalled { get; private set; }
        public static void OpenURL(string url)
        {
            OpenedUrls.Add(url);
            Console.WriteLine("OpenURL: " + url);
        }
        public static void Quit()
        {
            QuitCalled = true;
            Console.WriteLine("Application.Quit");
            Engine.Quit();
        }
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        internal static void Reset() { OpenedUrls.Clear(); QuitCalled = false; }
    }

    public static class Debug
    {
        public static bool isDebugBuild => Settings.DebugBuild;
        public static readonly List<string> Lines = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static void Log(object message) => Write(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Write("Warning: " + message);
        public static void LogError(object message) { Errors.Add(message?.ToString()); Write("Error: " + message); }
        public static void LogException(Exception e) => LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        static void Write(string line) { Lines.Add(line); Console.WriteLine(line); }
        internal static void Reset() { Lines.Clear(); Errors.Clear(); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static PlayerPrefs() => Load();

        public static IReadOnlyDictionary<string, object> All => values;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();

        public static void Save()
        {
            var rows = values.ToDictionary(p => p.Key, p => new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, System.Globalization.CultureInfo.InvariantCulture) });
            File.WriteAllText(Settings.PrefsFile, JsonSerializer.Serialize(rows));
        }

        internal static void Load()
        {
            values = new Dictionary<string, object>();
            if (!File.Exists(Settings.PrefsFile)) return;
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(Settings.PrefsFile)))
                values[p.Key] = p.Value[0] == "int" ? int.Parse(p.Value[1], inv) : p.Value[0] == "float" ? (object)float.Parse(p.Value[1], inv) : p.Value[1];
        }
    }

    public class Scene
    {
        internal readonly Action build;
        public string name { get; }
        public int buildIndex { get; }
        internal Scene(int buildIndex, string name, Action build) { this.buildIndex = buildIndex; this.name = name; this.build = build; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Scene scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
        internal virtual void Tick()
        {
            // Unlike Unity, where progress follows the real load, this stub adds a fixed 0.3 per
            // tick and caps at 0.9. Three ticks reach 0.9, since 0.3 + 0.3 + 0.3 lands just above
            // 0.9 and is clamped back to it. The scene is then loaded in that tick only if
            // allowSceneActivation is true; otherwise progress stays at 0.9, as in Unity.
            progress = progress + 0.3f >= 0.9f ? 0.9f : progress + 0.3f;
            if (progress == 0.9f && allowSceneActivation)
            {
                Engine.operations.Remove(this);
                Engine.LoadNow(scene);
                progress = 1;
                isDone = true;
            }
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        /// <summary>
        /// Unlike Unity, where Screen.width and height are read-only and follow the real window,
        /// these are writable fields fixed at 1280 by 800 unless the host assigns them.
        /// </summary>
        public static int width = 1280, height = 800;
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> current = new List<Touch>();
        static bool mouseDown;
        public static Vector3 mousePosition;
        public static Touch[] touches => current.ToArray();
        public static int touchCount => current.Count;
        public static Touch GetTouch(int index) => current[index];
        /// <summary>
        /// Unlike Unity, only button 0 can ever report a press here; buttons 1 and 2 always give
        /// false.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        /// <summary>Host input: a finger goes down, moves or lifts this frame.</summary>
        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            int i = current.FindIndex(t => t.fingerId == fingerId);
            var old = i >= 0 ? current[i].position : position;
            var touch = new Touch { fingerId = fingerId, position = position, deltaPosition = position - old, phase = phase };
            if (i >= 0) current[i] = touch; else current.Add(touch);
        }
        /// <summary>Host input: a click at this screen point this frame.</summary>
        public static void Click(Vector3 position) { mousePosition = position; mouseDown = true; }

        internal static void EndFrame()
        {
            mouseDown = false;
            current.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < current.Count; i++) { var t = current[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; current[i] = t; }
        }
        internal static void Reset() { current.Clear(); mouseDown = false; mousePosition = Vector3.zero; }
    }

    public class GUIStyle { }

    public static class GUI
    {
        static string pending, pressing;
        static List<string> drawing = new List<string>();
        public static IReadOnlyList<string> Drawn { get; private set; } = new List<string>();
        /// <summary>Host input: the OnGUI button with this label is pressed on the next frame.</summary>
        public static void Press(string label) => pending = label;
        /// <summary>
        /// Unlike Unity, which hit-tests the click against position, this stub ignores position and
        /// matches only the label given to Press. Only the first Button call with that label in the
        /// frame returns true, because pressing is cleared on the match.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            drawing.Add(text);
            if (pressing != text) return false;
            pressing = null;
            return true;
        }
        internal static void BeginFrame() { pressing = pending; pending = null; drawing = new List<string>(); }
        internal static void EndFrame() { Drawn = drawing; pressing = null; }
        internal static void Reset() { pending = pressing = null; Drawn = drawing = new List<string>(); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Unlike Unity, which logs an error for a scene that is not in the build and does not
        /// throw, this stub throws ArgumentException from LoadScene and LoadSceneAsync.
        /// </summary>
        static Scene Find(string name) => Engine.scenes.Values.FirstOrDefault(s => s.name == name) ?? throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        static Scene Find(int index) => Engine.scenes.TryGetValue(index, out var s) ? s : throw new ArgumentException("Scene with build index " + index + " couldn't be loaded");
        public static Scene GetActiveScene() => Engine.activeScene;
        public static void LoadScene(string name) => Engine.pendingScene = Find(name);
        public static void LoadScene(int buildIndex) => Engine.pendingScene = Find(buildIndex);
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation { scene = Find(name) };
            Engine.operations.Add(op);
            return op;
        }
    }
}
