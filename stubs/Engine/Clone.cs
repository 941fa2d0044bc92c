// Stand-in for the Unity engine's Object.Instantiate (deep clone of a GameObject hierarchy, references inside it re-pointed); not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        static readonly HashSet<Type> core = new() { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject) };
        static readonly Dictionary<Type, FieldInfo[]> fields = new();
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? pos, Quaternion? rot)
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject;
            if (src is null) { var c = original.ShallowCopy(); c.name = original.name + "(Clone)"; return c; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var root = CopyTree(src, map);
            root.name = src.name + "(Clone)";
            var t = root.m_tr;
            if (pos.HasValue) { t.lp = pos.Value; t.lr = rot.Value; }
            else if (parent is null || worldSpace) { t.lp = src.m_tr.position; t.lr = src.m_tr.rotation; }
            if (parent is not null)
            {
                Vector3 wp = t.lp; Quaternion wr = t.lr;
                t.m_parent = parent; parent.m_children.Add(t);
                if (worldSpace || pos.HasValue) { t.position = wp; t.rotation = wr; }
            }
            foreach (var o in map.Values.ToArray()) if (o is Component c) Repoint(c, c.GetType(), map, true);
            Register(root);
            Engine.Refresh(root);
            return (Object)map[original];
        }
        static void Register(GameObject g) { if (!g.m_prefab) Engine.objects.Add(g); foreach (var ch in g.m_tr.m_children) Register(ch.m_go); }
        static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src, true);
            map[src] = g;
            foreach (var c in src.m_comps)
            {
                // The shallow copy carries every field over, private and non-serialized ones
                // included, whereas Unity's Instantiate copies only serialized fields and leaves
                // the others as their field initializers set them.
                var cc = (Component)c.ShallowCopy();
                cc.m_go = g;
                if (cc is MonoBehaviour mb) mb.m_awoken = mb.m_started = mb.m_on = false;
                if (cc is Transform tr) { tr.m_parent = null; tr.m_children = new List<Transform>(); g.m_tr = tr; }
                g.m_comps.Add(cc); map[c] = cc;
            }
            foreach (var ch in src.m_tr.m_children)
            {
                var cg = CopyTree(ch.m_go, map);
                cg.m_tr.m_parent = g.m_tr; g.m_tr.m_children.Add(cg.m_tr);
            }
            return g;
        }
        static FieldInfo[] Fields(Type type)
        {
            if (fields.TryGetValue(type, out var f)) return f;
            var l = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t != typeof(ValueType) && !core.Contains(t); t = t.BaseType)
                l.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => !x.FieldType.IsPrimitive && !x.FieldType.IsEnum && x.FieldType != typeof(string)));
            return fields[type] = l.ToArray();
        }
        static void Repoint(object obj, Type type, Dictionary<object, object> map, bool top)
        {
            foreach (var f in Fields(type))
            {
                var v = f.GetValue(obj);
                if (v == null) continue;
                object n = top && v is Delegate && obj is MonoBehaviour ? null : Map(v, map);
                if (!ReferenceEquals(n, v)) f.SetValue(obj, n);
            }
        }
        // Unity copies what it serializes: arrays, lists, serializable and engine-owned plain classes, structs; engine objects outside the clone stay shared.
        static object Map(object v, Dictionary<object, object> map)
        {
            switch (v)
            {
                case null: return null;
                case string: case Delegate: case Type: case YieldInstruction: case CustomYieldInstruction: return v;
                case Object o: return map.TryGetValue(o, out var r) ? r : o;
            }
            var t = v.GetType();
            if (t.IsValueType) { if (t.IsPrimitive || t.IsEnum || Fields(t).Length == 0) return v; Repoint(v, t, map, false); return v; }
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                var na = (Array)a.Clone(); map[v] = na;
                var et = t.GetElementType();
                if (!et.IsPrimitive && !et.IsEnum) for (int i = 0; i < na.Length; i++) na.SetValue(Map(na.GetValue(i), map), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t); map[v] = nl;
                foreach (var e in (IList)v) nl.Add(Map(e, map));
                return nl;
            }
            if (t.Namespace == "System.Collections.Generic")
            {
                // Dictionaries, sets and other such collections get a copy of the original's
                // contents here, while Unity does not serialize them, so its clone keeps whatever
                // the field initializer made.
                try { var c = Activator.CreateInstance(t, v); map[v] = c; return c; } catch { return v; }
            }
            var ns = t.Namespace ?? "";
            if ((t.IsDefined(typeof(SerializableAttribute), false) && !ns.StartsWith("System")) || ns.StartsWith("UnityEngine"))
            {
                var c = memberwise.Invoke(v, null); map[v] = c;
                Repoint(c, t, map, false);
                return c;
            }
            return v;
        }
    }
}
