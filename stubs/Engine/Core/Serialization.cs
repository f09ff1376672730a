// Stands in for Unity's engine core: what Unity serializes, Instantiate's copying, and inspector-field filling.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Serial
    {
        const BindingFlags Inst = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        internal static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        internal static bool SerializableType(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && !t.IsGenericType)
            || (t.IsArray && t.GetArrayRank() == 1 && !t.GetElementType().IsArray && !IsList(t.GetElementType()) && SerializableType(t.GetElementType()))
            || (IsList(t) && !t.GetGenericArguments()[0].IsArray && SerializableType(t.GetGenericArguments()[0]))
            || (t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IDictionary).IsAssignableFrom(t));

        // Fields Unity would serialize on a game type: public or [SerializeField], not static, readonly or [NonSerialized].
        internal static FieldInfo[] Fields(Type type)
        {
            if (cache.TryGetValue(type, out var r)) return r;
            var l = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(object) && t.Assembly != engine; t = t.BaseType)
                l.InsertRange(0, t.GetFields(Inst).Where(f => !f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsLiteral
                    && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && SerializableType(f.FieldType)));
            return cache[type] = l.ToArray();
        }
        // All state fields of an engine type below Component (its own bookkeeping excluded).
        static IEnumerable<FieldInfo> EngineFields(Type type)
        {
            for (var t = type; t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Inst)) if (!f.IsInitOnly && !f.IsLiteral) yield return f;
        }

        internal static object Copy(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: return v;
                case Delegate _: return null;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                    return na;
            }
            var t = v.GetType();
            // A struct comes back as a boxed copy, so a list or serializable class held inside it
            // stays shared with the original. Unity's Instantiate gives the clone its own copy of
            // such fields.
            if (t.IsValueType) return v;
            if (IsList(t)) { var nl = (IList)Activator.CreateInstance(t); foreach (var e in (IList)v) if (!(e is Delegate)) nl.Add(Copy(e, map)); return nl; }
            if (v is Events.UnityEventBase ev)   // an event keeps its persistent listeners, on the copied objects
            {
                var ne = (Events.UnityEventBase)Activator.CreateInstance(t, true);
                foreach (var (o, m) in ev.persistent) ne.persistent.Add(((Component)Copy(o, map), m));
                return ne;
            }
            if (t.Assembly == engine) return Activator.CreateInstance(t, true);   // runtime state of engine helpers (events, tables) starts fresh
            if (!t.IsDefined(typeof(SerializableAttribute), false)) return v;
            var n = Activator.CreateInstance(t, true);
            foreach (var f in Fields(t)) f.SetValue(n, Copy(f.GetValue(v), map));
            return n;
        }

        internal static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabledRaw = b.enabledRaw;
            var fields = src.GetType().Assembly == engine ? EngineFields(src.GetType()) : Fields(src.GetType());
            foreach (var f in fields) f.SetValue(dst, Copy(f.GetValue(src), map));
        }
    }

    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Transform parent, bool stays, (Vector3 pos, Quaternion rot)? place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcRoot = original as GameObject ?? (original as Component)?.gameObject;
            if (srcRoot == null) { var a = original.CloneRaw(); a.name = original.name + "(Clone)"; return a; }
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(GameObject src, GameObject dst)>();
            GameObject Make(GameObject s, Transform p)
            {
                var d = new GameObject(s.name) { tag = s.tag, layer = s.layer, selfActive = s.selfActive };
                RectTransform st = (RectTransform)s.transform, dt = (RectTransform)d.transform;
                dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
                dt.anchorMin = st.anchorMin; dt.anchorMax = st.anchorMax; dt.pivot = st.pivot; dt.sizeDelta = st.sizeDelta;
                if (p != null) { dt._parent = p; p.children.Add(dt); }
                map[s] = d; map[st] = dt; pairs.Add((s, d));
                foreach (var c in st.children) Make(c.gameObject, dt);
                return d;
            }
            var root = Make(srcRoot, null);
            root.name = srcRoot.name + "(Clone)";
            if (place != null) { root.transform.position = place.Value.pos; root.transform.rotation = place.Value.rot; }
            if (parent != null) root.transform.SetParent(parent, stays || place != null);
            foreach (var (s, d) in pairs)
                foreach (var c in s.comps) if (!(c is Transform) && !c.destroyed) { var n = (Component)Activator.CreateInstance(c.GetType(), true); n.go = d; d.comps.Add(n); map[c] = n; }
            foreach (var kv in map) if (kv.Key is Component c && !(c is Transform)) Serial.CopyComponent(c, (Component)kv.Value, map);
            var outer = PlayerLoop.deferred;
            var woken = PlayerLoop.deferred = outer ?? new List<Component>();
            try { foreach (var (s, d) in pairs) foreach (var c in d.comps) if (!(c is Transform)) PlayerLoop.Added(c); }
            finally { PlayerLoop.deferred = outer; }
            if (outer == null) { PlayerLoop.SortByOrder(woken); foreach (var c in woken) if (c.go.activeInHierarchy) PlayerLoop.Wake(c); }
            return map[original];
        }
    }

    internal static class Inspector
    {
        internal static void Fill(GameObject root, int depth)
        {
            foreach (var t in root.transform.Subtree(true).ToList())
                foreach (var c in t.gameObject.comps.ToArray())
                    if (!(c is Transform) && c.GetType().Assembly != Serial.engine) FillObject(c, c.gameObject, depth);
        }

        static void FillObject(object target, GameObject owner, int depth)
        {
            foreach (var f in Serial.Fields(target.GetType()))
            {
                if (f.GetValue(target) != null || f.IsDefined(typeof(HideInInspector), false)) continue;
                var t = f.FieldType;
                object made = null;
                if (t == typeof(string)) made = "";
                else if (t.IsArray) made = Array.CreateInstance(t.GetElementType(), 0);
                else if (Serial.IsList(t)) made = Activator.CreateInstance(t);
                else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) made = Part(owner, f.Name, t, depth);
                else if (typeof(Object).IsAssignableFrom(t)) { if (!t.IsAbstract) { var a = (Object)Activator.CreateInstance(t, true); a.name = f.Name; made = a; } }
                else if (t.IsClass && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    made = Activator.CreateInstance(t);
                    if (depth < 2) FillObject(made, owner, depth + 1);
                }
                if (made != null) f.SetValue(target, made);
            }
        }

        // The descendant named like the field (ignoring case), or a new child of that name, with the wanted component.
        static object Part(GameObject owner, string name, Type t, int depth)
        {
            var found = owner.transform.Subtree(true).Skip(1).FirstOrDefault(x => string.Equals(x.gameObject.name, name, StringComparison.OrdinalIgnoreCase))?.gameObject;
            if (found == null)
            {
                if (t != typeof(GameObject) && t.IsAbstract) return null;
                found = new GameObject(name);
                found.transform.SetParent(owner.transform, false);
            }
            else if (t == typeof(GameObject)) return found;
            var c = t == typeof(GameObject) ? null : found.GetComponent(t);
            if (c == null && t != typeof(GameObject))
            {
                if (t.IsAbstract) return null;
                c = found.AddComponent(t);
                if (depth < 2 && c.GetType().Assembly != Serial.engine) FillObject(c, found, depth + 1);
            }
            return t == typeof(GameObject) ? (object)found : c;
        }
    }
}
