// Stands in for Unity's engine core: the host side of the stand-in (scenes, frames, reset), not a Unity API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static int templateDepth;   // > 0 while a view is built as a template: objects made are not live
        static int seq;

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;
        public static void Start(string firstScene) => SceneManagement.SceneManager.LoadNow(firstScene);
        public static void Step() => PlayerLoop.Frame();
        public static void Run(float seconds) { for (int i = (int)Math.Round(seconds * 30); i > 0; i--) Step(); }
        public static void Quit()
        {
            foreach (var c in live.ToArray().SelectMany(g => g.comps.ToArray()).Where(c => !c.destroyed && !(c is Transform)).ToList())
                PlayerLoop.Call(c, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
        public static void Reset()
        {
            foreach (var g in live) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
            live.Clear(); scenes.Clear(); templateDepth = 0;
            PlayerLoop.Clear();
            SceneManagement.SceneManager.Clear();
            Time.frames = 0;
            // Random restarts from seed 1 on every reset, so runs repeat, whereas Unity seeds it
            // differently on each launch.
            Random.InitState(1);
            Resources.Clear();
            PlayerPrefs.Clear();
            Resetting?.Invoke();
        }
        public static string ResourcesRoot { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static void FillInspectorFields(GameObject root) => Inspector.Fill(root, 0);
        public static IEnumerable<GameObject> AllObjects => live.Where(g => !g.destroyed).ToList();
        internal static void SendMessage(GameObject go, string method, params object[] args)
        {
            foreach (var c in go.comps.ToArray()) if (!c.destroyed && !(c is Transform)) PlayerLoop.Call(c, method, args);
        }
        public static event Action FrameStarting, TweenUpdate, FrameEnded, Resetting;
        internal static void RaiseFrameStarting() => FrameStarting?.Invoke();
        internal static void RaiseTweenUpdate() => TweenUpdate?.Invoke();
        internal static void RaiseFrameEnded() => FrameEnded?.Invoke();

        internal static void Register(GameObject go)
        {
            go.seq = ++seq;
            if (templateDepth > 0) return;
            go.live = true;
            live.Add(go);
        }
    }
}
