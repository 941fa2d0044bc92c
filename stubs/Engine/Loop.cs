// Stand-in for the Unity engine's player loop, coroutines, Time and Input, plus the host API that drives them (UnityEngine.EngineHost); not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float until;
        public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting => Time.realtimeSinceStartup < until;
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner; internal IEnumerator routine; internal string methodName;
        internal bool done, running, nested; internal int kind, frame; internal float until; internal object wait;
        internal Coroutine() { }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        /// <summary>
        /// Here it is simply deltaTime, whereas Unity smooths it over recent frames.
        /// </summary>
        public static float smoothDeltaTime => deltaTime;
        public static float timeSinceLevelLoad => time - Engine.levelLoadTime;
        public static int frameCount { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        static float scale = 1;
        /// <summary>
        /// Only negative values are rejected here; Unity also rejects values above 100, as the
        /// message says.
        /// </summary>
        public static float timeScale { get => scale; set { if (value < 0) Debug.LogError("Time.timeScale is out of range. Needs to be between 0 and 100."); else scale = value; } }
        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = realtimeSinceStartup = 0; frameCount = 0; scale = 1; fixedDeltaTime = 0.02f; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static HashSet<int> mouse = new(), mouseDown = new(), mouseUp = new(), pMouseDown = new(), pMouseUp = new();
        internal static HashSet<KeyCode> keys = new(), keysDown = new(), keysUp = new(), pDown = new(), pUp = new();
        internal static Dictionary<string, float> axes = new();
        internal static List<Touch> touchList = new();
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// These are fixed here (a mouse, no touch, no tilt, no typed text), whereas Unity reports
        /// the actual device and the characters typed this frame.
        /// </summary>
        public static bool mousePresent => true;
        public static bool touchSupported => false;
        public static bool multiTouchEnabled { get; set; }
        public static Vector3 acceleration => Vector3.zero;
        public static string inputString => "";
        public static bool GetMouseButton(int b) => mouse.Contains(b);
        public static bool GetMouseButtonDown(int b) => mouseDown.Contains(b);
        public static bool GetMouseButtonUp(int b) => mouseUp.Contains(b);
        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
        public static bool GetKeyUp(KeyCode k) => keysUp.Contains(k);
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Key(name));
        public static bool anyKey => keys.Count > 0 || mouse.Count > 0;
        public static bool anyKeyDown => keysDown.Count > 0 || mouseDown.Count > 0;
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;
        /// <summary>
        /// GetAxis gives the set value unsmoothed here, so both calls agree; in Unity GetAxis eases
        /// toward keyboard and joystick input while GetAxisRaw does not.
        /// </summary>
        public static float GetAxisRaw(string name) => GetAxis(name);
        /// <summary>
        /// Here a button counts as held when an axis of that name is nonzero, whereas Unity reads
        /// the button's own state from its input settings.
        /// </summary>
        public static bool GetButton(string name) => GetAxis(name) != 0;
        public static int touchCount => touchList.Count;
        public static Touch[] touches => touchList.ToArray();
        public static Touch GetTouch(int index) => index >= 0 && index < touchList.Count ? touchList[index] : throw new ArgumentException("Index out of bounds.");
        internal static KeyCode Key(string n)
        {
            var s = (n ?? "").Replace(" ", "");
            if (s.Length == 1 && char.IsDigit(s[0])) s = "Alpha" + s;
            if (Enum.TryParse(s, true, out KeyCode k) || Enum.TryParse(s + "Arrow", true, out k)) return k;
            throw new ArgumentException("Input Key named: " + n + " is unknown");
        }
        internal static void BeginFrame()
        {
            mouseDown = pMouseDown; mouseUp = pMouseUp; pMouseDown = new(); pMouseUp = new();
            keysDown = pDown; keysUp = pUp; pDown = new(); pUp = new();
        }
        internal static void Reset() { mouse.Clear(); mouseDown.Clear(); mouseUp.Clear(); pMouseDown.Clear(); pMouseUp.Clear(); keys.Clear(); keysDown.Clear(); keysUp.Clear(); pDown.Clear(); pUp.Clear(); axes.Clear(); touchList.Clear(); mousePosition = Vector3.zero; }
    }

    // Host API of the stand-in: registers scenes and resources, feeds input and runs frames.
    public static class EngineHost
    {
        public static readonly List<string> Log = new List<string>();
        public static bool Echo = true;        // print each Debug line to Console.Out
        public static bool Rethrow;            // rethrow exceptions of game callbacks instead of only logging them (as Unity does)
        public static bool QuitRequested;      // set by Application.Quit
        public static IReadOnlyList<string> SceneNames => Engine.scenes.Select(s => s.name).ToList();

        public static void RegisterScene(string name, Action build) => Engine.scenes.Add((name, build));
        public static void LoadSceneNow(string name) { int i = Engine.SceneIndex(name); if (i >= 0) Engine.DoLoad(i); else Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings"); }
        public static void LoadSceneNow(int index) { if (index >= 0 && index < Engine.scenes.Count) Engine.DoLoad(index); else Debug.LogError($"Scene with build index: {index} couldn't be loaded"); }
        // A GameObject registered here becomes a prefab: out of the scene, never updated, cloned by Instantiate.
        public static void RegisterResource(string path, Object asset)
        {
            var go = asset as GameObject ?? (asset as Component)?.gameObject;
            if (go is not null) Engine.MakePrefab(go.transform.root.gameObject);
            Engine.resources[path] = asset;
        }
        // Builds a prefab without running any of its callbacks (objects created inside belong to no scene).
        public static GameObject RegisterPrefab(string path, Func<GameObject> build)
        {
            bool was = Engine.buildingPrefab; Engine.buildingPrefab = true;
            GameObject g;
            try { g = build(); } finally { Engine.buildingPrefab = was; }
            RegisterResource(path, g);
            return g;
        }
        // Runs build with Awake/OnEnable held back, then wakes every object, as Unity does once a whole scene is loaded
        // (lets a builder set serialized fields after AddComponent and before Awake).
        public static void BuildDeferred(Action build)
        {
            bool was = Engine.deferring; Engine.deferring = true;
            try { build(); }
            finally { Engine.deferring = was; if (!was) foreach (var g in Engine.objects.ToArray()) if (g.transform.parent is null) Engine.Refresh(g); }
        }
        public static void Frame(float dt = 1 / 60f) => Engine.Frame(dt);
        public static void RunFrames(int n, float dt = 1 / 60f) { for (int i = 0; i < n; i++) Engine.Frame(dt); }
        public static void RunSeconds(float s, float dt = 1 / 60f) => RunFrames(Math.Max(1, (int)Math.Ceiling(s / dt - 1e-4)), dt);
        // Runs the Starts still pending (objects a load or Instantiate made since the last frame), as Unity does before their first physics callback.
        public static void RunStarts() => Engine.Starts();
        public static void SetMouseButton(int button, bool down)
        {
            if (down) { if (Input.mouse.Add(button)) Input.pMouseDown.Add(button); }
            else if (Input.mouse.Remove(button)) Input.pMouseUp.Add(button);
        }
        public static void SetMousePosition(Vector3 p) => Input.mousePosition = p;
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) { if (Input.keys.Add(key)) Input.pDown.Add(key); }
            else if (Input.keys.Remove(key)) Input.pUp.Add(key);
        }
        public static void SetAxis(string name, float value) => Input.axes[name] = value;
        public static void SetTouches(params Touch[] touches) { Input.touchList.Clear(); Input.touchList.AddRange(touches); }
        // Calls a method by name on every enabled MonoBehaviour of every active object (e.g. OnApplicationPause).
        public static void Broadcast(string method, object arg = null) { foreach (var mb in Engine.Behaviours()) if (mb.m_on) Engine.CallMessage(mb, method, arg); }
        public static List<GameObject> AllSceneObjects() => Engine.objects.ToList();
        public static GameObject FindAny(string nameOrPath)
        {
            if (string.IsNullOrEmpty(nameOrPath)) return null;
            if (!nameOrPath.Contains('/')) return Engine.objects.FirstOrDefault(g => g.name == nameOrPath);
            var parts = nameOrPath.TrimStart('/').Split('/');
            foreach (var r in Engine.objects.Where(g => g.transform.parent is null && g.name == parts[0]).ToArray())
            {
                var t = parts.Length == 1 ? r.transform : r.transform.Find(string.Join("/", parts.Skip(1)));
                if (t is not null) return t.gameObject;
            }
            return null;
        }
        public static void Reset()
        {
            foreach (var g in Engine.objects.ToArray()) Engine.MarkDead(g);
            foreach (var o in Engine.resources.Values) { if (o is GameObject g) Engine.MarkDead(g); else o.m_destroyed = true; }
            Engine.objects.Clear(); Engine.coroutines.Clear(); Engine.invokes.Clear(); Engine.pendingDestroy.Clear(); Engine.asyncOps.Clear();
            Engine.scenes.Clear(); Engine.resources.Clear(); Engine.activeScene = -1; Engine.pendingLoad = -1; Engine.pendingOp = null; Engine.levelLoadTime = 0; Engine.buildingPrefab = Engine.deferring = false;
            PlayerPrefs.DeleteAll(); Log.Clear(); Time.Reset(); Input.Reset(); Random.Reseed(); Application.Reset(); Screen.Reset(); SceneManagement.SceneManager.ClearEvents();
            Debug.unityLogger.logEnabled = true; QuitRequested = false; Rethrow = false; AudioListener.volume = 1;
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Coroutine> coroutines = new();
        internal class Inv { public MonoBehaviour owner; public string name; public float due, rate; }
        internal static readonly List<Inv> invokes = new();
        internal static readonly List<(Object obj, float t)> pendingDestroy = new();
        internal static readonly List<AsyncOperation> asyncOps = new();
        internal static readonly Dictionary<string, Object> resources = new(StringComparer.OrdinalIgnoreCase);
        internal static readonly List<(string name, Action build)> scenes = new();
        internal static int activeScene = -1, pendingLoad = -1;
        internal static AsyncOperation pendingOp;
        internal static float levelLoadTime;
        internal static bool buildingPrefab, deferring;

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name || s.name.EndsWith("/" + name));

        // ---- reflection calls ----
        static readonly Dictionary<(Type, string, int), MethodInfo> cache = new();
        const BindingFlags BF = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        // Finds a method with no parameter or one parameter (preferred when an argument is given) anywhere up the class chain.
        internal static MethodInfo FindMethod(Type type, string name, object arg, int want = -1)
        {
            int key = want >= 0 ? want : arg == null ? -1 : -2;
            if (cache.TryGetValue((type, name, key), out var m)) return m;
            MethodInfo zero = null, one = null, exact = null;
            for (var t = type; t != null && t != typeof(object) && exact == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BF))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    int n = mi.GetParameters().Length;
                    if (want >= 0) { if (n == want && exact == null) exact = mi; continue; }
                    if (n == 0 && zero == null) zero = mi;
                    if (n == 1 && one == null) one = mi;
                }
            m = want >= 0 ? exact : arg != null ? (one ?? zero) : (zero ?? one);
            return cache[(type, name, key)] = m;
        }
        internal static void Report(Exception e)
        {
            Debug.LogException(e);
            if (EngineHost.Rethrow) ExceptionDispatchInfo.Capture(e).Throw();
        }
        internal static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Report(e.InnerException ?? e); return null; }
        }
        internal static object Magic(MonoBehaviour mb, string name) { var m = FindMethod(mb.GetType(), name, null, 0); return m == null ? null : Run(mb, m, null); }
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            var m = FindMethod(mb.GetType(), name, arg);
            if (m == null) return false;
            var ps = m.GetParameters();
            object a = arg;
            if (ps.Length == 1 && a != null && !ps[0].ParameterType.IsInstanceOfType(a))
                try { a = Convert.ChangeType(a, ps[0].ParameterType); } catch { }
            if (ps.Length == 1 && a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
            var r = Run(mb, m, ps.Length == 1 ? new[] { a } : null);
            if (r is IEnumerator e && mb.m_go.IsLive) StartCo(mb, e, null);
            return true;
        }

        // ---- lifecycle ----
        internal static IEnumerable<MonoBehaviour> Behaviours() => objects.ToArray().SelectMany(g => g.m_comps.OfType<MonoBehaviour>().ToArray());
        internal static IEnumerable<Object> Live(Type t) => objects.ToArray().Where(g => g.IsLive).SelectMany(g => t.IsAssignableFrom(typeof(GameObject)) ? new Object[] { g } : g.m_comps.Where(t.IsInstanceOfType).Cast<Object>());
        internal static void Activate(MonoBehaviour mb)
        {
            if (deferring) return;
            if (!mb.m_awoken) { mb.m_awoken = true; Magic(mb, "Awake"); }
            UpdateOn(mb);
        }
        internal static void UpdateOn(MonoBehaviour mb)
        {
            if (deferring) return;
            bool want = !mb.m_destroyed && mb.m_awoken && mb.enabled && mb.m_go.IsLive;
            if (want == mb.m_on) return;
            mb.m_on = want;
            Magic(mb, want ? "OnEnable" : "OnDisable");
        }
        internal static void Refresh(GameObject g)
        {
            if (g.m_destroyed || g.m_prefab || deferring) return;
            bool live = g.IsLive;
            foreach (var mb in g.m_comps.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.m_destroyed) continue;
                if (live) Activate(mb); else { UpdateOn(mb); StopAll(mb); }
            }
            foreach (var ch in g.m_tr.m_children.ToArray()) Refresh(ch.m_go);
        }
        internal static void MakePrefab(GameObject g)
        {
            g.m_prefab = true; objects.Remove(g);
            foreach (var mb in g.m_comps.OfType<MonoBehaviour>()) { mb.m_on = false; StopAll(mb); invokes.RemoveAll(i => i.owner == mb); }
            foreach (var ch in g.m_tr.m_children) MakePrefab(ch.m_go);
        }
        internal static void MarkDead(GameObject g)
        {
            foreach (var ch in g.m_tr.m_children) MarkDead(ch.m_go);
            foreach (var c in g.m_comps) c.m_destroyed = true;
            g.m_destroyed = true;
        }
        internal static void Kill(Object o)
        {
            if (Object.Dead(o)) return;
            if (o is GameObject g) KillGO(g);
            else if (o is Transform) Debug.LogError($"Destroying the transform component is not permitted. Destroy the GameObject '{o.name}' instead.");
            else if (o is Component c) KillComp(c, false);
            else o.m_destroyed = true;
        }
        static void KillGO(GameObject g)
        {
            if (g.m_destroyed) return;
            foreach (var ch in g.m_tr.m_children.ToArray()) KillGO(ch.m_go);
            foreach (var c in g.m_comps.ToArray()) KillComp(c, true);
            g.m_tr.m_parent?.m_children.Remove(g.m_tr);
            objects.Remove(g); g.m_destroyed = true;
        }
        static void KillComp(Component c, bool whole)
        {
            if (c.m_destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.m_on) { mb.m_on = false; Magic(mb, "OnDisable"); }
                StopAll(mb); invokes.RemoveAll(i => i.owner == mb);
                if (mb.m_awoken) Magic(mb, "OnDestroy");
            }
            if (!whole) c.m_go.m_comps.Remove(c);
            c.m_destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCo(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) { Debug.LogError("Coroutine routine is null"); return null; }
            if (Object.Dead(mb) || !mb.m_go.IsLive) { Debug.LogError($"Coroutine couldn't be started because the the game object '{mb?.name}' is inactive!"); return null; }
            var c = new Coroutine { owner = mb, routine = routine, methodName = name };
            coroutines.Add(c); Step(c);
            return c;
        }
        internal static void StopCo(Coroutine c)
        {
            if (c.done) return;
            c.done = true; coroutines.Remove(c);
            if (c.wait is Coroutine ch && ch.nested) StopCo(ch);
        }
        internal static void StopAll(MonoBehaviour mb) { foreach (var c in coroutines.ToArray()) if (c.owner == (object)mb) StopCo(c); }
        static void Step(Coroutine c)
        {
            c.running = true;
            try
            {
                while (!c.done)
                {
                    bool more;
                    try { more = c.routine.MoveNext(); }
                    catch (Exception e) { Finish(c); Report(e); return; }
                    if (c.done) return;
                    if (!more) { Finish(c); return; }
                    object y = c.routine.Current;
                    c.wait = y; c.frame = Time.frameCount; c.kind = 0;
                    switch (y)
                    {
                        case WaitForSeconds w: c.kind = 1; c.until = Time.time + w.m_Seconds; return;
                        case WaitForEndOfFrame: c.kind = 2; return;
                        case Coroutine co: if (co.done) continue; c.kind = 3; return;
                        case CustomYieldInstruction: c.kind = 4; return;
                        case AsyncOperation: c.kind = 5; return;
                        case IEnumerator ie:
                            var child = new Coroutine { owner = c.owner, routine = ie, nested = true };
                            coroutines.Add(child); c.wait = child; c.kind = 3;
                            Step(child);
                            if (child.done) continue;
                            return;
                        // WaitForFixedUpdate also lands here and resumes on the next frame like
                        // null, since this loop has no physics step; Unity resumes it after the
                        // next FixedUpdate.
                        default: return;
                    }
                }
            }
            finally { c.running = false; }
        }
        static void Finish(Coroutine c)
        {
            c.done = true; coroutines.Remove(c);
            foreach (var w in coroutines.ToArray()) if (!w.done && !w.running && w.kind == 3 && w.wait == c) Step(w);
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.running) continue;
                if (Object.Dead(c.owner) || !c.owner.m_go.IsLive) { StopCo(c); continue; }
                bool next = Time.frameCount > c.frame;
                bool ready = endOfFrame ? c.kind == 2 : c.kind switch
                {
                    0 => next,
                    1 => next && Time.time >= c.until,
                    4 => next && !((CustomYieldInstruction)c.wait).keepWaiting,
                    5 => ((AsyncOperation)c.wait).isDone,
                    _ => false
                };
                if (ready) Step(c);
            }
        }

        // ---- frame ----
        internal static void Frame(float dt)
        {
            Time.frameCount++;
            // deltaTime is dt times timeScale with no cap at maximumDeltaTime, unlike Unity, which
            // clamps it.
            Time.unscaledDeltaTime = dt; Time.deltaTime = dt * Time.timeScale;
            // realtimeSinceStartup advances by the given dt rather than by wall-clock time as in
            // Unity, so WaitForSecondsRealtime follows the simulated frames.
            Time.time += Time.deltaTime; Time.unscaledTime += dt; Time.realtimeSinceStartup += dt;
            Input.BeginFrame();
            Starts();
            foreach (var c in objects.ToArray().Where(g => g.IsLive).SelectMany(g => g.m_comps.ToArray()))
                if (!c.m_destroyed && c.m_go.IsLive && (c is not Behaviour b || b.enabled))
                    try { c.EngineTick(Time.deltaTime); } catch (Exception e) { Report(e); }
            // Frame itself calls no FixedUpdate, unlike Unity's player loop, which calls it in
            // fixedDeltaTime steps before Update.
            foreach (var mb in Behaviours()) if (mb.m_on && mb.m_started) Magic(mb, "Update");
            foreach (var inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (Object.Dead(inv.owner)) { invokes.Remove(inv); continue; }
                if (Time.time < inv.due) continue;
                if (inv.rate > 0) inv.due += inv.rate; else invokes.Remove(inv);
                if (!CallMessage(inv.owner, inv.name, null)) Debug.LogError($"Trying to Invoke method: {inv.owner.GetType().Name}.{inv.name} couldn't be called.");
            }
            RunCoroutines(false);
            foreach (var mb in Behaviours()) if (mb.m_on && mb.m_started) Magic(mb, "LateUpdate");
            RenderImages();
            RunCoroutines(true);
            foreach (var op in asyncOps.ToArray()) op.Tick();
            var due = pendingDestroy.Where(p => p.t <= Time.time).ToList();
            pendingDestroy.RemoveAll(p => p.t <= Time.time);
            foreach (var p in due) Kill(p.obj);
            if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; DoLoad(i); }
        }
        // Start of every enabled behaviour that has not started yet (and of those their Starts enable).
        internal static void Starts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var todo = Behaviours().Where(mb => mb.m_on && !mb.m_started).ToList();
                if (todo.Count == 0) break;
                foreach (var mb in todo)
                    if (mb.m_on && !mb.m_started) { mb.m_started = true; if (Magic(mb, "Start") is IEnumerator e) StartCo(mb, e, null); }
            }
        }
        static readonly Dictionary<Type, object> blank = new();
        static void RenderImages()
        {
            foreach (var cam in Live(typeof(Camera)).Cast<Camera>().ToArray())
            {
                if (!cam.enabled) continue;
                foreach (var mb in cam.m_go.m_comps.OfType<MonoBehaviour>().ToArray())
                {
                    if (!mb.m_on) continue;
                    var m = FindMethod(mb.GetType(), "OnRenderImage", null, 2);
                    if (m == null) continue;
                    var pt = m.GetParameters()[0].ParameterType;
                    if (!blank.TryGetValue(pt, out var tex) || Object.Dead(tex as Object))
                        blank[pt] = tex = Activator.CreateInstance(pt, Screen.width, Screen.height, 0);
                    // The same blank screen-sized texture is passed as both source and
                    // destination, with nothing rendered into it, whereas Unity passes the
                    // rendered image and a separate target.
                    Run(mb, m, new[] { tex, tex });
                }
            }
        }
        internal static void DoLoad(int index)
        {
            foreach (var g in objects.ToArray()) if (g.m_tr.m_parent is null && !g.m_ddol) KillGO(g);
            activeScene = index; levelLoadTime = Time.time;
            try { scenes[index].build?.Invoke(); } catch (Exception e) { Report(e); }
            SceneManagement.SceneManager.RaiseLoaded();
        }
    }
}
