// Stands in for Unity's Animator and AnimatorStateInfo (UnityEngine). There is no controller data:
// the Animator keeps the parameters and the state the code sets, and answers the queries from them.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string name;
        public float normalizedTime { get; internal set; }
        public float speed { get; internal set; }
        public bool IsName(string name) => this.name != null && (name == this.name || name == "Base Layer." + this.name);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, AnimatorStateInfo> layers = new Dictionary<int, AnimatorStateInfo>();

        public float speed { get; set; } = 1;

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            int l = layer < 0 ? 0 : layer;
            // normalizedTime stays where Play sets it, unlike Unity, where it advances during
            // playback, so a state never finishes here.
            layers[l] = new AnimatorStateInfo { name = stateName, speed = 1, normalizedTime = float.IsNegativeInfinity(normalizedTime) ? 0 : normalizedTime };
        }
        public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
            => Play(stateName, layer, normalizedTimeOffset);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => layers.TryGetValue(layerIndex, out var s) ? s : default;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        /// <summary>
        /// A trigger stays true until ResetTrigger, unlike Unity, where a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters[name] = false;
    }
}
