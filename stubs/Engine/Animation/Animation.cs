// Stands in for Unity's legacy Animation component, AnimationState and AnimationClip (UnityEngine).
// There is no clip data: the component keeps the states the code plays, stops and sets, and answers from them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AnimationClip : Object
    {
    }

    public sealed class AnimationState
    {
        internal bool playing;
        public string name { get; internal set; }
        public float speed { get; set; } = 1;
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; set; }

        // A state is made on first use of its name, since the clips themselves are missing.
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool isPlaying { get { foreach (var s in states.Values) if (s.playing) return true; return false; } }
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.playing;

        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            if (!enabled || string.IsNullOrEmpty(animation)) return false;
            foreach (var s in states.Values) s.playing = false;
            this[animation].playing = true;
            return true;
        }
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);

        public void Stop() { foreach (var s in states.Values) s.playing = false; }
        public void Stop(string name) { if (states.TryGetValue(name, out var s)) s.playing = false; }

        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }
}
