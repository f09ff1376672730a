// Stands in for Unity's engine core: the player loop (messages, execution order, coroutines, Invoke, destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class PlayerLoop
    {
        internal class Timer { public MonoBehaviour owner; public string method; public float due; }
        internal static readonly List<Component> ordered = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<(Object obj, float due)> timedDestroys = new List<(Object, float)>();
        static readonly List<Object> destroys = new List<Object>();
        internal static List<Component> deferred;   // set while a scene builder runs: components wait to wake
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly Dictionary<Type, int> orders = new Dictionary<Type, int>();
        static int seq;
        static float fixedTime;

        internal static void Clear()
        {
            ordered.Clear(); coroutines.Clear(); invokes.Clear(); timedDestroys.Clear(); destroys.Clear();
            deferred = null; fixedTime = 0;
        }

        internal static int Order(Type t)
        {
            if (!orders.TryGetValue(t, out var o))
                orders[t] = o = (t.GetCustomAttributes(typeof(DefaultExecutionOrder), true).FirstOrDefault() as DefaultExecutionOrder)?.order ?? 0;
            return o;
        }
        static bool Before(Component a, Component b) { int x = Order(a.GetType()), y = Order(b.GetType()); return x != y ? x < y : a.seq < b.seq; }
        internal static void SortByOrder(List<Component> l) => l.Sort((a, b) => a == b ? 0 : Before(a, b) ? -1 : 1);

        // The most derived declaration of a message, private ones included, up to the engine's base classes.
        internal static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return methods[(type, name, args)] = m;
        }
        internal static object Call(Component c, string name, params object[] args)
        {
            var m = Find(c.GetType(), name, args.Length);
            if (m == null) return null;
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        internal static void Added(Component c)
        {
            c.seq = ++seq;
            if (!c.go.live || c is Transform) return;
            int i = ordered.Count;
            while (i > 0 && Before(c, ordered[i - 1])) i--;
            ordered.Insert(i, c);
            if (deferred != null) deferred.Add(c);
            else if (c.go.activeInHierarchy) Wake(c);
        }
        internal static void Wake(Component c)
        {
            if (c.awoken || c.destroyed || !c.go.live) return;
            c.awoken = true;
            Call(c, "Awake");
            if (!c.destroyed && c is Behaviour b && b.enabled && c.go.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!go.live) return;
            var comps = go.transform.Subtree(true).Where(t => t.go.activeInHierarchy == active).SelectMany(t => t.go.comps).ToList();
            if (!active) foreach (var co in coroutines) if (comps.Contains(co.owner)) co.stopped = true;
            if (deferred != null) return;
            foreach (var c in comps)
            {
                if (c.destroyed || c.go.activeInHierarchy != active || c is Transform) continue;
                if (active && !c.awoken) Wake(c);
                else if (c.awoken && c is Behaviour b && b.enabled) Call(c, active ? "OnEnable" : "OnDisable");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!"); return null; }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }
        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0 && !co.stopped)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.stack.Clear(); break; }
                if (!moved) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y; co.yieldFrame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.done = true;
        }
        static bool Ready(Coroutine co)
        {
            if (Time.frameCount <= co.yieldFrame) return false;
            switch (co.wait)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt - 1e-4f;
                case AsyncOperation op: return op.isDone;
                case Coroutine other: return other.done || other.stopped;
                // Any other yielded value, null included, resumes on the next frame after Update.
                // Unity instead resumes WaitForEndOfFrame at the end of the same frame and
                // WaitForFixedUpdate after the fixed step.
                default: return true;
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (t > 0) timedDestroys.Add((obj, Time.time + t));
            else if (!destroys.Contains(obj)) destroys.Add(obj);
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var list = go.transform.Subtree(true).Select(t => t.go).ToList();
                foreach (var g in list) if (g.activeInHierarchy) foreach (var c in g.comps.ToArray()) if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable");
                foreach (var g in list) { foreach (var c in g.comps.ToArray()) { if (c.awoken) Call(c, "OnDestroy"); c.destroyed = true; } g.destroyed = true; StandIn.live.Remove(g); }
                go.transform._parent?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c.awoken && c is Behaviour b && b.enabled && c.go.activeInHierarchy) Call(c, "OnDisable");
                if (c.awoken) Call(c, "OnDestroy");
                c.destroyed = true; c.go.comps.Remove(c);
            }
            else obj.destroyed = true;
        }

        static IEnumerable<Component> Running() =>
            ordered.ToArray().Where(c => !c.destroyed && c.started && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled));

        internal static void Frame()
        {
            Time.frames++;
            StandIn.RaiseFrameStarting();
            SceneManagement.SceneManager.Process();
            for (int round = 0; round < 10; round++)
            {
                var due = ordered.Where(c => !c.destroyed && c.awoken && !c.started && c.go.activeInHierarchy && (!(c is Behaviour b) || b.enabled)).ToList();
                if (due.Count == 0) break;
                foreach (var c in due) if (!c.destroyed && !c.started) { c.started = true; Call(c, "Start"); }
            }
            Time.inFixedStep = true;
            // Every fixed step owed up to Time.time runs here with no ceiling. Unity limits how
            // much fixed-step catch-up one frame can do by Time.maximumDeltaTime.
            for (; fixedTime + Time.fixedDeltaTime <= Time.time + 1e-4f; fixedTime += Time.fixedDeltaTime)
                foreach (var c in Running()) if (!c.destroyed) Call(c, "FixedUpdate");
            Time.inFixedStep = false;
            foreach (var c in Running()) if (!c.destroyed && c.go.activeInHierarchy) Call(c, "Update");
            foreach (var co in coroutines.ToArray())
                if (!co.stopped && !co.done && !co.owner.destroyed && co.owner.go.activeInHierarchy && Ready(co)) Advance(co);
            coroutines.RemoveAll(co => co.stopped || co.done || co.owner.destroyed);
            foreach (var t in invokes.Where(t => t.due <= Time.time + 1e-4f).OrderBy(t => t.due).ToList())
            {
                if (!invokes.Remove(t) || t.owner.destroyed) continue;
                var m = Find(t.owner.GetType(), t.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + t.owner.GetType().Name + "." + t.method + " couldn't be called.");
                else Call(t.owner, t.method);
            }
            invokes.RemoveAll(t => t.owner.destroyed);
            StandIn.RaiseTweenUpdate();
            foreach (var c in Running()) if (!c.destroyed && c.go.activeInHierarchy) Call(c, "LateUpdate");
            foreach (var d in timedDestroys.Where(d => d.due <= Time.time + 1e-4f).ToList()) { timedDestroys.Remove(d); if (!destroys.Contains(d.obj)) destroys.Add(d.obj); }
            while (destroys.Count > 0) { var o = destroys[0]; destroys.RemoveAt(0); DestroyNow(o); }
            ordered.RemoveAll(c => c.destroyed);
            StandIn.RaiseFrameEnded();
        }
    }
}
