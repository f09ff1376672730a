// Stands in for Unity's Material, Shader and Mesh assets (UnityEngine): they hold the values set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        internal Renderer owner;

        internal Material() { }
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Only the name, shader and colours set on source are copied; Unity copies every property
        /// of the source material.
        /// </summary>
        public Material(Material source) { name = source.name; shader = source.shader; foreach (var kv in source.colors) colors[kv.Key] = kv.Value; }

        public Shader shader { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, float> globals = new Dictionary<string, float>();
        static bool hooked;

        static void Clear() { globals.Clear(); hooked = false; StandIn.Resetting -= Clear; }

        public static void SetGlobalFloat(string name, float value)
        {
            if (!hooked) StandIn.Resetting += Clear;
            hooked = true;
            globals[name] = value;
        }
        public static float GetGlobalFloat(string name) => globals.TryGetValue(name, out var v) ? v : 0;
    }

    public sealed class Mesh : Object
    {
    }
}
