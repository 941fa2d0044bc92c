// Stand-in for the Unity engine's object model (UnityEngine.Object, Component, Behaviour, MonoBehaviour, GameObject); not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int nextId;
        internal int m_id = ++nextId;
        internal bool m_destroyed;
        string m_name = "";
        public HideFlags hideFlags;
        public virtual string name { get => m_name; set => m_name = value; }
        public int GetInstanceID() => m_id;
        internal static bool Dead(Object o) => o is null || o.m_destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && m_destroyed;
        public override int GetHashCode() => m_id;
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal Object ShallowCopy() { var c = (Object)MemberwiseClone(); c.m_id = ++nextId; c.m_destroyed = false; return c; }

        public static Object Instantiate(Object original) => Cloner.Clone(original, null, false, null, null);
        public static Object Instantiate(Object original, Transform parent) => Cloner.Clone(original, parent, false, null, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Cloner.Clone(original, parent, instantiateInWorldSpace, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Cloner.Clone(original, null, true, position, rotation);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) => Cloner.Clone(original, parent, true, position, rotation);
        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
        public static T Instantiate<T>(T original, Transform parent, bool worldSpace) where T : Object => (T)Instantiate((Object)original, parent, worldSpace);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Instantiate((Object)original, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Instantiate((Object)original, position, rotation, parent);
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (!Dead(obj)) Engine.pendingDestroy.Add((obj, Time.time + t)); }
        public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
        /// <summary>
        /// The allowDestroyingAssets argument is ignored and the object is always killed at once,
        /// unlike Unity, which refuses to destroy an asset unless this flag is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => Engine.Kill(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // This stub flags the root of whatever hierarchy the target sits in, unlike Unity,
            // which applies DontDestroyOnLoad only to root objects and components on them and
            // warns for anything else.
            if (!Dead(go)) go.transform.root.gameObject.m_ddol = true;
        }
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live(typeof(T)).Cast<T>().ToArray();
        public static Object FindObjectOfType(Type type) => Engine.Live(type).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type type) => Engine.Live(type).ToArray();
    }

    public class Component : Object
    {
        internal GameObject m_go;
        public GameObject gameObject => m_go;
        public Transform transform => m_go?.transform;
        public override string name { get => m_go?.name; set { if (m_go is not null) m_go.name = value; } }
        public string tag { get => m_go.tag; set => m_go.tag = value; }
        public bool CompareTag(string t) => m_go.CompareTag(t);
        public T GetComponent<T>() => m_go.GetComponent<T>();
        public Component GetComponent(Type t) => m_go.GetComponent(t);
        public Component GetComponent(string type) => m_go.GetComponent(type);
        public bool TryGetComponent<T>(out T c) => m_go.TryGetComponent(out c);
        public T[] GetComponents<T>() => m_go.GetComponents<T>();
        public Component[] GetComponents(Type t) => m_go.GetComponents(t);
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_go.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type t, bool includeInactive = false) => m_go.GetComponentInChildren(t, includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_go.GetComponentsInParent<T>(includeInactive);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_go.SendMessage(methodName, value, options);
        public void SendMessage(string methodName, SendMessageOptions options) => m_go.SendMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_go.BroadcastMessage(methodName, value, options);
        // Called by the player loop once a frame, before Update, while the object is active (and a Behaviour enabled).
        protected internal virtual void EngineTick(float deltaTime) { }
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        public virtual bool enabled { get => m_enabled; set { if (m_enabled == value) return; m_enabled = value; if (this is MonoBehaviour mb) Engine.UpdateOn(mb); } }
        public bool isActiveAndEnabled => enabled && m_go != null && m_go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_started, m_on;
        public bool useGUILayout = true;
        public static void print(object message) => Debug.Log(message);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCo(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) { Debug.LogError($"Coroutine '{methodName}' couldn't be started!"); return null; }
            var it = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return Engine.StartCo(this, it, methodName);
        }
        public void StopCoroutine(string methodName) { foreach (var c in Engine.coroutines.ToArray()) if (c.owner == this && c.methodName == methodName) Engine.StopCo(c); }
        public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.coroutines.ToArray()) if (c.owner == this && c.routine == routine) Engine.StopCo(c); }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) Engine.StopCo(routine); }
        public void StopAllCoroutines() => Engine.StopAll(this);
        public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Inv { owner = this, name = methodName, due = Time.time + time, rate = -1 });
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Inv { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
        public bool IsInvoking() => Engine.invokes.Any(i => i.owner == this);
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.owner == this && i.name == methodName);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_comps = new List<Component>();
        internal Transform m_tr;
        internal bool m_active = true, m_prefab, m_ddol;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in its tag list.
        /// </summary>
        public string tag = "Untagged";
        /// <summary>
        /// Any int is stored as the layer, unlike Unity, which reports an error for a layer outside
        /// 0 to 31.
        /// </summary>
        public int layer;
        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_prefab = Engine.buildingPrefab;
            m_tr = typeof(RectTransform).IsAssignableFrom(components?.FirstOrDefault(t => typeof(Transform).IsAssignableFrom(t)) ?? typeof(object)) ? new RectTransform() : new Transform();
            m_tr.m_go = this; m_comps.Add(m_tr);
            if (!m_prefab) Engine.objects.Add(this);
            foreach (var t in components ?? new Type[0]) AddComponent(t);
        }
        internal GameObject(GameObject src, bool clone)
        {
            name = src.name; tag = src.tag; layer = src.layer; m_active = src.m_active; hideFlags = src.hideFlags; m_prefab = Engine.buildingPrefab;
        }
        public Transform transform => m_tr;
        public GameObject gameObject => this;
        public bool activeSelf => m_active;
        public bool activeInHierarchy => m_active && (m_tr.m_parent is null || m_tr.m_parent.m_go.activeInHierarchy);
        internal bool IsLive => !m_destroyed && !m_prefab && activeInHierarchy;
        public bool isStatic { get; set; }
        public SceneManagement.Scene scene => m_prefab ? new SceneManagement.Scene { idx = -1 } : transform.root.gameObject.m_ddol ? SceneManagement.Scene.Ddol : SceneManagement.SceneManager.GetActiveScene();
        public void SetActive(bool value) { if (m_active == value) return; m_active = value; Engine.Refresh(this); }
        /// <summary>
        /// A plain string comparison, so an undefined tag just yields false, unlike Unity, which
        /// logs an error for a tag it does not define.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) { if (t == typeof(RectTransform) && !(m_tr is RectTransform)) ReplaceTransform(new RectTransform()); return m_tr; }
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 }) if (r != null && GetComponent(r) == null) AddComponent(r);
            if (t.Namespace == "UnityEngine.UI" && !(m_tr is RectTransform)) ReplaceTransform(new RectTransform());
            Component c;
            try { c = (Component)Activator.CreateInstance(t, true); }
            catch (Exception e) { Debug.LogError($"AddComponent of {t.Name} failed: {e.InnerException?.Message ?? e.Message}"); return null; }
            c.m_go = this; m_comps.Add(c);
            if (c is MonoBehaviour mb && IsLive) Engine.Activate(mb);
            return c;
        }
        void ReplaceTransform(Transform n)
        {
            var o = m_tr; n.m_go = this; n.lp = o.lp; n.lr = o.lr; n.ls = o.ls; n.m_parent = o.m_parent; n.m_children = o.m_children;
            foreach (var ch in n.m_children) ch.m_parent = n;
            if (o.m_parent is not null) o.m_parent.m_children[o.m_parent.m_children.IndexOf(o)] = n;
            m_comps[m_comps.IndexOf(o)] = n; m_tr = n; o.m_destroyed = true;
        }

        public T GetComponent<T>() { foreach (var c in m_comps) if (c is T t) return t; return default; }
        public Component GetComponent(Type t) { foreach (var c in m_comps) if (t.IsInstanceOfType(c)) return c; return null; }
        public Component GetComponent(string type) { foreach (var c in m_comps) if (c.GetType().Name == type) return c; return null; }
        public bool TryGetComponent<T>(out T comp) { comp = GetComponent<T>(); return comp != null; }
        public T[] GetComponents<T>() => m_comps.OfType<T>().ToArray();
        public Component[] GetComponents(Type t) => m_comps.Where(t.IsInstanceOfType).ToArray();
        IEnumerable<GameObject> Tree(bool inactive)
        {
            yield return this; // the object itself is always searched, as in Unity
            foreach (var ch in m_tr.m_children.ToArray()) if (inactive || ch.m_go.activeInHierarchy) foreach (var g in ch.m_go.Tree(inactive)) yield return g;
        }
        public T GetComponentInChildren<T>(bool includeInactive = false) { foreach (var g in Tree(includeInactive)) { var c = g.GetComponent<T>(); if (c != null) return c; } return default; }
        public Component GetComponentInChildren(Type t, bool includeInactive = false) => Tree(includeInactive).Select(g => g.GetComponent(t)).FirstOrDefault(c => c is not null);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.m_comps.OfType<T>()).ToArray();
        public T GetComponentInParent<T>() { for (var t = m_tr; t is not null; t = t.m_parent) if (t.m_go.activeInHierarchy) { var c = t.m_go.GetComponent<T>(); if (c != null) return c; } return default; }
        public T[] GetComponentsInParent<T>(bool includeInactive = false) { var l = new List<T>(); for (var t = m_tr; t is not null; t = t.m_parent) if (includeInactive || t.m_go.activeInHierarchy) l.AddRange(t.m_go.m_comps.OfType<T>()); return l.ToArray(); }

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        /// <summary>
        /// Receivers are called whether or not the object is active and whether or not the
        /// component is enabled. Unity also calls disabled components, but it sends no message to
        /// an inactive object.
        /// </summary>
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            int n = 0;
            foreach (var mb in m_comps.OfType<MonoBehaviour>().ToArray()) if (Engine.CallMessage(mb, methodName, value)) n++;
            if (n == 0 && options == SendMessageOptions.RequireReceiver) Debug.LogError($"SendMessage {methodName} has no receiver!");
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            int n = 0;
            foreach (var g in Tree(false).ToArray()) foreach (var mb in g.m_comps.OfType<MonoBehaviour>().ToArray()) if (Engine.CallMessage(mb, methodName, value)) n++;
            if (n == 0 && options == SendMessageOptions.RequireReceiver) Debug.LogError($"BroadcastMessage {methodName} has no receiver!");
        }
        // Host-side delivery of physics callbacks (OnCollisionEnter2D, OnTriggerEnter...): every enabled MonoBehaviour that has the method.
        public void SendEngineMessage(string method, object arg)
        {
            if (!IsLive) return;
            foreach (var mb in m_comps.OfType<MonoBehaviour>().ToArray()) if (mb.m_on) Engine.CallMessage(mb, method, arg);
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (!name.Contains('/')) return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
            var parts = name.TrimStart('/').Split('/');
            foreach (var r in Engine.objects.Where(g => g.m_tr.m_parent is null && g.name == parts[0] && g.m_active).ToArray())
            {
                var t = parts.Length == 1 ? r.m_tr : r.m_tr.Find(string.Join("/", parts.Skip(1)));
                if (t is not null && t.m_go.activeInHierarchy) return t.m_go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// An undefined tag gives null here, and an empty array from FindGameObjectsWithTag, unlike
        /// Unity, which throws for a tag it does not define.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }
}
