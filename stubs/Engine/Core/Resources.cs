// Stands in for Unity's engine core: Resources (views from <path>.prefab text files, text from <path>.txt,
// blank art assets) under StandIn.ResourcesRoot.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Resources
    {
        static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static void Clear() => cache.Clear();

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Unity's Resources.Load gives null when no asset of the type is at the path. Here a
        /// concrete type other than Object, GameObject, TextAsset or a component, such as Texture2D
        /// or Sprite, comes back as a new blank instance named after the path's last part, whether
        /// or not a file is there.
        /// </summary>
        public static Object Load(string path, Type type)
        {
            if (cache.TryGetValue((type, path), out var o) && o) return o;
            var file = Path.Combine(StandIn.ResourcesRoot, path);
            // Unity loads prefabs from its own serialized assets. This stub instead builds the
            // object tree from a .prefab file in the indented text format described above View.
            if (type.IsAssignableFrom(typeof(GameObject)) && File.Exists(file + ".prefab")) o = View(file + ".prefab");
            else if (typeof(Component).IsAssignableFrom(type) && File.Exists(file + ".prefab")) o = ((GameObject)Load(path, typeof(GameObject))).GetComponent(type);
            else if (type.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt")) o = new TextAsset(File.ReadAllBytes(file + ".txt")) { name = Path.GetFileName(path) };
            else if (!type.IsAbstract && type != typeof(Object) && type != typeof(GameObject) && type != typeof(TextAsset) && !typeof(Component).IsAssignableFrom(type))
            { o = (Object)Activator.CreateInstance(type, true); o.name = Path.GetFileName(path); }
            return cache[(type, path)] = o;
        }

        // Component types by simple name, over every loaded assembly (the game's own first).
        internal static Type TypeNamed(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            var all = AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a == Serial.engine ? 1 : 0).SelectMany(a =>
            {
                try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); }
            });
            return types[name] = all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract);
        }

        // A view: one object a line, two spaces a level, "-" for inactive, then " : " types and field=value.
        static GameObject View(string file)
        {
            StandIn.templateDepth++;
            try
            {
                var stack = new List<Transform>();
                var refs = new List<Action<GameObject>>();
                GameObject root = null;
                foreach (var raw in File.ReadAllLines(file))
                {
                    var line = raw.TrimEnd();
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                    int level = (line.Length - line.TrimStart(' ').Length) / 2;
                    var parts = line.Trim().Split(new[] { " : " }, 2, StringSplitOptions.None);
                    var name = parts[0];
                    bool inactive = name.StartsWith("-");
                    var go = new GameObject(inactive ? name.Substring(1) : name) { selfActive = !inactive };
                    if (root == null) root = go; else go.transform.SetParent(stack[level - 1], false);
                    if (stack.Count > level) stack.RemoveRange(level, stack.Count - level);
                    stack.Add(go.transform);
                    var listed = new List<Component>();
                    foreach (var tok in parts.Length > 1 ? parts[1].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0])
                    {
                        int eq = tok.IndexOf('=');
                        if (eq < 0)
                        {
                            var t = TypeNamed(tok);
                            if (t == null) Debug.LogError("View " + file + ": no component type " + tok);
                            else listed.Add(go.AddComponent(t));
                        }
                        else SetValue(listed.Append(go.transform).ToList(), tok.Substring(0, eq), tok.Substring(eq + 1), file, refs);
                    }
                }
                foreach (var r in refs) r(root);
                if (root != null) Inspector.Fill(root, 0);
                return root;
            }
            finally { StandIn.templateDepth--; }
        }

        // Values go on the listed components, then the object's Transform (localPosition=x,y,z). A list or
        // array of objects takes descendant names, comma separated, and an event a persistent listener
        // object.member (a method, or an event to invoke, of a component on that descendant), both resolved
        // once the view is built.
        static void SetValue(List<Component> listed, string field, string value, string file, List<Action<GameObject>> refs)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (var c in listed)
                for (var t = c.GetType(); t != null; t = t.BaseType)
                {
                    var f = t.GetField(field, all | BindingFlags.DeclaredOnly);
                    var p = f == null ? t.GetProperty(field, all | BindingFlags.DeclaredOnly) : null;
                    if (f == null && (p == null || !p.CanWrite)) continue;
                    var ft = f?.FieldType ?? p.PropertyType;
                    var et = ft.IsArray ? ft.GetElementType() : Serial.IsList(ft) ? ft.GetGenericArguments()[0] : null;
                    if (et != null && typeof(Object).IsAssignableFrom(et))
                    {
                        var comp = c;
                        refs.Add(root =>
                        {
                            var items = value.Split(',').Select(n => root.transform.Subtree(true).First(x => x.name == n).gameObject)
                                .Select(g => et == typeof(GameObject) ? (object)g : g.GetComponent(et)).ToList();
                            var list = (System.Collections.IList)Activator.CreateInstance(ft, ft.IsArray ? new object[] { items.Count } : new object[0]);
                            for (int i = 0; i < items.Count; i++) if (ft.IsArray) list[i] = items[i]; else list.Add(items[i]);
                            if (f != null) f.SetValue(comp, list); else p.SetValue(comp, list);
                        });
                        return;
                    }
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(ft))
                    {
                        var comp = c;
                        int dot = value.LastIndexOf('.');
                        string name = value.Substring(0, dot), member = value.Substring(dot + 1);
                        refs.Add(root =>
                        {
                            var target = root.transform.Subtree(true).First(x => x.name == name).gameObject.comps.First(k => k.GetType().GetMember(member, all).Length > 0);
                            var ev = (Events.UnityEventBase)(f != null ? f.GetValue(comp) : p.GetValue(comp)) ?? (Events.UnityEventBase)Activator.CreateInstance(ft);
                            ev.persistent.Add((target, member));
                            if (f != null) f.SetValue(comp, ev); else p.SetValue(comp, ev);
                        });
                        return;
                    }
                    object v = ft.IsEnum ? Enum.Parse(ft, value) : ft == typeof(string) ? value : ft == typeof(Vector3) ? Vector(value) : Convert.ChangeType(value, ft, CultureInfo.InvariantCulture);
                    if (f != null) f.SetValue(c, v); else p.SetValue(c, v);
                    return;
                }
            Debug.LogError("View " + file + ": no field " + field);
        }

        static object Vector(string value)
        {
            var n = value.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(n[0], n[1], n[2]);
        }
    }
}
