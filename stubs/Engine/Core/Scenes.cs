// Stands in for Unity's engine core: UnityEngine.SceneManagement (scenes built by registered builders).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly List<(string name, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        static string active;
        internal static void Clear() { loads.Clear(); active = null; }
        public static Scene GetActiveScene() => new Scene { name = active };

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            if (!StandIn.scenes.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings"); return null; }
            var op = new AsyncOperation();
            loads.Add((sceneName, op));
            return op;
        }

        // At the start of a frame: the operations asked for on an earlier frame load their scene.
        internal static void Process()
        {
            foreach (var l in loads.ToList())
            {
                if (!l.op.allowSceneActivation) { l.op.progress = 0.9f; continue; }
                loads.Remove(l);
                LoadNow(l.name);
                l.op.Complete();
            }
        }

        internal static void LoadNow(string name)
        {
            if (!StandIn.scenes.TryGetValue(name, out var builder)) { Debug.LogError("Scene '" + name + "' is not registered"); return; }
            // Every load replaces the scene as in Unity's single mode: each root not marked kept
            // is destroyed, with OnDisable and OnDestroy. No additive loading is offered.
            foreach (var g in StandIn.live.Where(g => !g.destroyed && g.transform.parent == null && !g.keep).ToList()) PlayerLoop.DestroyNow(g);
            active = name;
            var before = new HashSet<GameObject>(StandIn.live);
            var pending = PlayerLoop.deferred = new List<Component>();
            try
            {
                builder();
                foreach (var g in StandIn.live.Where(g => !before.Contains(g) && g.transform.parent == null).ToList()) Inspector.Fill(g, 0);
            }
            finally { PlayerLoop.deferred = null; }
            PlayerLoop.SortByOrder(pending);
            foreach (var c in pending) if (c.go.activeInHierarchy) PlayerLoop.Wake(c);
        }
    }
}
