// Stand-in for the Unity engine's runtime services (UnityEngine.Debug, Application, Screen, SystemInfo, PlayerPrefs, Resources, LayerMask, Camera, SceneManagement, AsyncOperation, WWW, attributes, enums); not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's runtime services over one shared, in-process engine state. Every log call
    /// funnels through Debug.Write, which appends to EngineHost.Log under a lock, may echo to the
    /// console, and raises Application.logMessageReceived. Scene loads only record
    /// Engine.pendingLoad instead of switching scenes. An AsyncOperation advances on each Tick,
    /// then hands its scene over through Engine.pendingLoad and Engine.pendingOp.
    /// SceneManager.RaiseLoaded later completes that operation and fires sceneLoaded.
    /// </summary>
    public class UnityException : Exception { public UnityException(string message) : base(message) { } }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, German = 15, Japanese = 22, Korean = 23, Russian = 30, Spanish = 34, Unknown = 42 }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, Landscape = 3, LandscapeRight = 4, AutoRotation = 5 }
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum TransparencySortMode { Default, Perspective, Orthographic, CustomAxis }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32, Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, Semicolon = 59, Equals = 61,
        LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9, KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        Numlock = 300, CapsLock, ScrollLock, RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, RightCommand, LeftCommand, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(object message);
        void Log(string tag, object message);
        void LogWarning(string tag, object message);
        void LogError(string tag, object message);
        void LogException(Exception exception);
    }
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        /// <summary>
        /// Stored but never read by Debug.Write, so every log type passes here; Unity's Logger
        /// drops messages its filter excludes.
        /// </summary>
        public LogType filterLogType { get; set; } = LogType.Log;
        public void Log(object message) => Debug.Write(LogType.Log, message);
        public void Log(string tag, object message) => Debug.Write(LogType.Log, tag + ": " + message);
        public void LogWarning(string tag, object message) => Debug.Write(LogType.Warning, tag + ": " + message);
        public void LogError(string tag, object message) => Debug.Write(LogType.Error, tag + ": " + message);
        public void LogException(Exception exception) => Debug.Write(LogType.Exception, exception);
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();
        /// <summary>
        /// Always true here, whereas Unity reports true only in the editor and in development
        /// builds.
        /// </summary>
        public static bool isDebugBuild => true;
        internal static void Write(LogType t, object m)
        {
            if (!unityLogger.logEnabled) return;
            string msg = m is null ? "Null" : m.ToString();
            string line = (t == LogType.Log ? "Log: " : t == LogType.Warning ? "Warning: " : "Error: ") + msg;
            lock (EngineHost.Log) EngineHost.Log.Add(line);
            if (EngineHost.Echo) Console.Out.WriteLine(line);
            Application.Raise(msg, t);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        /// <summary>
        /// The context object is ignored here; Unity uses it to link the console entry to that
        /// object in the editor.
        /// </summary>
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);
        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        /// <summary>
        /// DrawLine and DrawRay draw nothing here; Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default, float duration = 0, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0, bool depthTest = true) { }
        /// <summary>
        /// Does nothing here; Unity pauses the editor.
        /// </summary>
        public static void Break() { }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        /// <summary>
        /// The stack trace is always an empty string here; Unity passes the captured stack trace.
        /// </summary>
        internal static void Raise(string msg, LogType t) => logMessageReceived?.Invoke(msg, "", t);
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static bool isFocused => true;
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.NotReachable;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static string version { get; set; } = "1.0";
        public static string unityVersion => "2019.4.40f1";
        public static string identifier { get; set; } = "com.standin.game";
        public static string productName { get; set; } = "Game";
        public static string companyName { get; set; } = "StandIn";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        /// <summary>
        /// All four data paths resolve to folders under the system temp directory, and each read
        /// creates its folder; Unity maps them to platform-specific locations.
        /// </summary>
        static string Dir(string n) { var p = Path.Combine(Path.GetTempPath(), "unity-standin", n); Directory.CreateDirectory(p); return p; }
        public static string persistentDataPath => Dir("persistent");
        public static string temporaryCachePath => Dir("cache");
        public static string dataPath => Dir("data");
        public static string streamingAssetsPath => Dir("streaming");
        /// <summary>
        /// Only logs the URL here; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("[Application.OpenURL] " + url);
        /// <summary>
        /// Only logs and sets EngineHost.QuitRequested; Unity shuts the player down.
        /// </summary>
        public static void Quit() { Debug.Log("[Application.Quit]"); EngineHost.QuitRequested = true; }
        public static void Quit(int exitCode) => Quit();
        public static int levelCount => Engine.scenes.Count;
        public static int loadedLevel => Engine.activeScene;
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        public static AsyncOperation LoadLevelAsync(int index) => SceneManagement.SceneManager.LoadSceneAsync(index);
        public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
        internal static void Reset()
        {
            platform = RuntimePlatform.LinuxPlayer; internetReachability = NetworkReachability.NotReachable; systemLanguage = SystemLanguage.English;
            version = "1.0"; targetFrameRate = -1; logMessageReceived = null;
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static float dpi { get; set; } = 420;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; } = true;
        /// <summary>
        /// Always the full screen here; Unity excludes notches and cutouts on devices that have
        /// them.
        /// </summary>
        public static Rect safeArea => new Rect(0, 0, width, height);
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        internal static void Reset() { width = 1080; height = 1920; dpi = 420; orientation = ScreenOrientation.Portrait; }
    }

    public static class SystemInfo
    {
        public static string operatingSystem => "Linux (stand-in)";
        public static string deviceModel => "StandIn Device";
        public static string deviceName => "standin";
        public static string deviceUniqueIdentifier => "00000000-0000-0000-0000-standin00000";
        public static DeviceType deviceType => DeviceType.Handheld;
        public static int systemMemorySize => 4096;
        public static int processorCount => Environment.ProcessorCount;
        public static string graphicsDeviceName => "StandIn GPU";
        public static bool supportsVibration => false;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this in-memory dictionary, so Save does nothing and nothing outlives
        /// the process; Unity persists them to platform storage.
        /// </summary>
        static readonly Dictionary<string, object> d = new();
        public static void SetInt(string key, int value) => d[key] = value;
        public static void SetFloat(string key, float value) => d[key] = value;
        public static void SetString(string key, string value) => d[key] = value ?? "";
        public static int GetInt(string key, int defaultValue = 0) => d.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => d.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => d.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => d.ContainsKey(key);
        public static void DeleteKey(string key) => d.Remove(key);
        public static void DeleteAll() => d.Clear();
        public static void Save() { }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.TryGetValue(path ?? "", out var o) && !Object.Dead(o) ? o : null;
        public static Object Load(string path, Type type)
        {
            var o = Load(path);
            if (o is null || type.IsInstanceOfType(o)) return o;
            return o is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
        }
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static T[] LoadAll<T>(string path) where T : Object => Engine.resources.Where(kv => path == "" || kv.Key.StartsWith(path.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase)).Select(kv => Load(kv.Key, typeof(T))).OfType<T>().ToArray();
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var gos = new List<GameObject>(Engine.objects);
            void Add(GameObject g) { gos.Add(g); foreach (var c in g.m_tr.m_children) Add(c.m_go); }
            foreach (var o in Engine.resources.Values) if (o is GameObject g && !g.m_destroyed) Add(g);
            var all = gos.Cast<Object>().Concat(gos.SelectMany(g => g.m_comps)).Concat(Engine.resources.Values.Where(o => !(o is GameObject) && !o.m_destroyed))
                .Where(type.IsInstanceOfType).Distinct().ToArray();
            var arr = Array.CreateInstance(type, all.Length);
            Array.Copy(all, arr, all.Length);
            return (Object[])arr;
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => (T[])FindObjectsOfTypeAll(typeof(T));
        public static void UnloadAsset(Object asset) { }
        /// <summary>
        /// Completes at once here, and UnloadAsset does nothing; Unity frees unreferenced assets
        /// over the following frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Layer names come from this fixed table; Unity reads them from the project's layer
        /// settings.
        /// </summary>
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "volcano", "Ground", "Player", "Ice", "Stone", "Hammer" };
        int m;
        public int value { get => m; set => m = value; }
        public static implicit operator int(LayerMask l) => l.m;
        public static implicit operator LayerMask(int i) => new LayerMask { m = i };
        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";
        public static int GetMask(params string[] layerNames) { int r = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) r |= 1 << l; } return r; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public TransparencySortMode transparencySortMode;
        public int cullingMask = -1;
        public float aspect => (float)Screen.width / Screen.height;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public static Camera main
        {
            get
            {
                foreach (var g in Engine.objects) if (g.tag == "MainCamera" && g.IsLive) foreach (var c in g.m_comps) if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }
        public static Camera[] allCameras => Engine.Live(typeof(Camera)).Cast<Camera>().Where(c => c.enabled).ToArray();
        float Half(float z) => orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        public Vector3 ViewportToWorldPoint(Vector3 v) { float hh = Half(v.z), hw = hh * aspect; return transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * hw, (v.y * 2 - 1) * hh, v.z); }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            var r = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float hh = Half(r.z), hw = hh * aspect;
            return hh == 0 ? new Vector3(0.5f, 0.5f, r.z) : new Vector3((r.x / hw + 1) / 2, (r.y / hh + 1) / 2, r.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z);
        public Vector3 ViewportToScreenPoint(Vector3 v) => new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Vector3 WorldToScreenPoint(Vector3 w) => ViewportToScreenPoint(WorldToViewportPoint(w));
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene = -1;
        float prog; bool done;
        public bool isDone => done;
        public float progress => prog;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
        public event Action<AsyncOperation> completed;
        internal void Tick()
        {
            if (done) return;
            // Progress climbs 0.3 per Tick and caps at 0.9, so a new operation reaches 0.9 on its
            // third Tick before any scene hand-off.
            if (prog < 0.9f) { prog = Math.Min(0.9f, prog + 0.3f); return; }
            if (!allowSceneActivation || Engine.pendingOp == this) return;
            if (scene < 0) { Complete(); return; }
            Engine.pendingLoad = scene; Engine.pendingOp = this;
        }
        internal void Complete() { prog = 1; done = true; Engine.asyncOps.Remove(this); completed?.Invoke(this); }
    }

    // Reads file: paths (also jar:file:) and plain paths from disk, and http(s) only from the loopback host; anything else fails as offline.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        public string url { get; }
        byte[] data; string err; volatile bool done;
        public WWW(string url)
        {
            this.url = url;
            string u = url ?? "";
            if (u.StartsWith("jar:")) u = u.Substring(4);
            string path = u.StartsWith("file://") ? Uri.UnescapeDataString(u.Substring(7)) : u.Contains("://") ? null : u;
            if (path != null) { try { data = File.ReadAllBytes(path); } catch (Exception) { err = "Couldn't open file " + path; } done = true; return; }
            if (Uri.TryCreate(u, UriKind.Absolute, out var uri) && uri.IsLoopback && (uri.Scheme == "http" || uri.Scheme == "https"))
                Task.Run(async () =>
                {
                    try
                    {
                        using var c = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                        var r = await c.GetAsync(uri);
                        data = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                    catch (Exception e) { err = e.Message; }
                    done = true;
                });
            else { err = "Cannot resolve destination host"; done = true; }
        }
        public bool isDone => done;
        public float progress => done ? 1 : 0;
        public string error => done ? err : null;
        public byte[] bytes => done && data != null ? data : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public override bool keepWaiting => !done;
        void Size(out int w, out int h)
        {
            var b = bytes; w = h = 8;
            if (b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            { w = b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19]; h = b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]; }
        }
        public Texture2D texture { get { Size(out int w, out int h); return new Texture2D(w, h); } }
        // Resizes the given texture to the image's size through whichever of LoadImage(byte[]), Reinitialize/Resize(int,int) or width/height setters it offers.
        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (tex is null) return;
            Size(out int w, out int h);
            const BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var t = tex.GetType();
            var li = t.GetMethod("LoadImage", bf, null, new[] { typeof(byte[]) }, null);
            if (li != null && bytes.Length > 0) { li.Invoke(tex, new object[] { bytes }); return; }
            var rs = t.GetMethod("Reinitialize", bf, null, new[] { typeof(int), typeof(int) }, null) ?? t.GetMethod("Resize", bf, null, new[] { typeof(int), typeof(int) }, null);
            if (rs != null) { rs.Invoke(tex, new object[] { w, h }); return; }
            t.GetProperty("width", bf)?.GetSetMethod(true)?.Invoke(tex, new object[] { w });
            t.GetProperty("height", bf)?.GetSetMethod(true)?.Invoke(tex, new object[] { h });
        }
        public void Dispose() { }
    }

    public class PropertyAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    public sealed class HeaderAttribute : PropertyAttribute { public readonly string header; public HeaderAttribute(string header) { this.header = header; } }
    public sealed class RangeAttribute : PropertyAttribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    public sealed class TooltipAttribute : PropertyAttribute { public readonly string tooltip; public TooltipAttribute(string tooltip) { this.tooltip = tooltip; } }
    public sealed class SpaceAttribute : PropertyAttribute { public readonly float height; public SpaceAttribute(float height = 8) { this.height = height; } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int minLines, int maxLines) { } }
    public sealed class MultilineAttribute : PropertyAttribute { public MultilineAttribute(int lines = 3) { } }
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName, int order = 0) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent, Type requiredComponent2 = null, Type requiredComponent3 = null) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; m_Type2 = requiredComponent3; }
    }
    public sealed class ExecuteInEditMode : Attribute { }
    public sealed class ExecuteAlways : Attribute { }
    public sealed class DisallowMultipleComponent : Attribute { }
    public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
}

namespace UnityEngine.Serialization
{
    public sealed class FormerlySerializedAsAttribute : Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene : IEquatable<Scene>
    {
        internal int idx;
        internal static Scene Ddol => new Scene { idx = -2 };
        public string name => idx == -2 ? "DontDestroyOnLoad" : idx >= 0 && idx < Engine.scenes.Count ? Engine.scenes[idx].name : "";
        /// <summary>
        /// Returns the scene name; Unity returns the scene's asset path.
        /// </summary>
        public string path => name;
        public int buildIndex => idx >= 0 ? idx : -1;
        public bool isLoaded => idx == -2 || (idx >= 0 && idx == Engine.activeScene);
        public bool IsValid() => idx == -2 || (idx >= 0 && idx < Engine.scenes.Count);
        public GameObject[] GetRootGameObjects() { var s = this; return Engine.objects.Where(g => g.transform.parent is null && g.scene == s).ToArray(); }
        public int rootCount => GetRootGameObjects().Length;
        public static bool operator ==(Scene a, Scene b) => a.idx == b.idx;
        public static bool operator !=(Scene a, Scene b) => a.idx != b.idx;
        public bool Equals(Scene o) => idx == o.idx;
        public override bool Equals(object o) => o is Scene s && s.idx == idx;
        public override int GetHashCode() => idx;
    }
    public static class SceneManager
    {
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        /// <summary>
        /// Always 1 here, and GetSceneAt ignores its index; Unity counts every loaded scene.
        /// </summary>
        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => Engine.scenes.Count;
        public static Scene GetActiveScene() => new Scene { idx = Engine.activeScene };
        public static Scene GetSceneAt(int index) => GetActiveScene();
        public static Scene GetSceneByName(string name) => new Scene { idx = Engine.SceneIndex(name) };
        public static Scene GetSceneByBuildIndex(int index) => new Scene { idx = index >= 0 && index < Engine.scenes.Count ? index : -1 };
        static int Index(string name) { int i = Engine.SceneIndex(name); if (i < 0) Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings"); return i; }
        static int Index(int i) { if (i < 0 || i >= Engine.scenes.Count) { Debug.LogError($"Scene with build index: {i} couldn't be loaded because it has not been added to the build settings"); return -1; } return i; }
        /// <summary>
        /// The mode is ignored, so an Additive load replaces the scene as Single does; Unity keeps
        /// the current scenes when loading additively.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { int i = Index(sceneName); if (i >= 0) Engine.pendingLoad = i; }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { int i = Index(sceneBuildIndex); if (i >= 0) Engine.pendingLoad = i; }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Async(Index(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) => Async(Index(sceneBuildIndex));
        static AsyncOperation Async(int i) { if (i < 0) return null; var op = new AsyncOperation { scene = i }; Engine.asyncOps.Add(op); return op; }
        internal static void ClearEvents() => sceneLoaded = null;
        internal static void RaiseLoaded()
        {
            var op = Engine.pendingOp; Engine.pendingOp = null; op?.Complete();
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
