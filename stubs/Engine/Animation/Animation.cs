// Stands in for Unity's legacy Animation component, AnimationState, AnimationClip and AnimationEvent
// (UnityEngine). A clip is its length and its events (the curves are art, not here): a playing state
// advances by deltaTime x speed, calls each event it passes on the scripts of its object, and stops
// at the clip's end. A state with no clip keeps only its playing flag.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public string stringParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> list = new List<AnimationEvent>();

        // Read from the clip's curves in Unity; here the asset's builder gives it.
        public float length { get; set; }
        public AnimationEvent[] events
        {
            get => list.ToArray();
            set { list.Clear(); foreach (var e in value) AddEvent(e); }
        }
        public void AddEvent(AnimationEvent evt)
        {
            int i = list.Count;
            while (i > 0 && list[i - 1].time > evt.time) i--;
            list.Insert(i, evt);
        }
    }

    public sealed class AnimationState
    {
        internal bool playing;
        internal AnimationClip clip;
        internal int next;   // the first event not yet passed
        internal int plays;  // counts Play calls, so that an event that replays the state ends the pass
        public string name { get; internal set; }
        public float speed { get; set; } = 1;
        public float time { get; set; }
        public float length => clip != null ? clip.length : 0;

        internal void Rewind(bool play)
        {
            playing = play;
            time = 0;
            next = 0;
            plays++;
        }

        internal void Advance(Animation owner, float delta)
        {
            if (!playing || clip == null || speed == 0) return;
            var events = clip.events;
            int pass = plays;
            time += delta * speed;
            if (speed > 0)
                while (next < events.Length && events[next].time <= time)
                {
                    if (Fire(owner, events[next++], pass)) return;
                }
            else
                while (next > 0 && events[next - 1].time >= time)
                {
                    if (Fire(owner, events[--next], pass)) return;
                }
            if (time >= clip.length || time <= 0 && speed < 0) Rewind(false);
        }

        // Calls the event; true when it paused, stopped or replayed the state, which then holds there.
        bool Fire(Animation owner, AnimationEvent e, int pass)
        {
            owner.Send(e);
            if (pass != plays || !playing) return true;
            if (speed != 0) return false;
            time = e.time;
            return true;
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationClip clip { get; set; }

        // A state is made on first use of its name; a state without a clip just plays.
        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            this[newName].clip = clip;
            if (this.clip == null) this.clip = clip;
        }
        public AnimationClip GetClip(string name) => states.TryGetValue(name, out var s) ? s.clip : null;

        public bool isPlaying { get { foreach (var s in states.Values) if (s.playing) return true; return false; } }
        public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.playing;

        public bool Play() => clip != null && Play(clip.name);
        public bool Play(string animation)
        {
            if (!enabled || string.IsNullOrEmpty(animation)) return false;
            foreach (var s in states.Values) s.playing = false;
            this[animation].Rewind(true);
            return true;
        }
        public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);

        public void Stop() { foreach (var s in states.Values) s.Rewind(false); }
        public void Stop(string name) { if (states.TryGetValue(name, out var s)) s.Rewind(false); }

        public IEnumerator GetEnumerator() => states.Values.GetEnumerator();

        void Update()
        {
            foreach (var s in states.Values.ToList()) s.Advance(this, Time.deltaTime);
        }

        // Unity calls an event's function on every script of the object that has it, with the
        // parameter its signature asks for.
        internal void Send(AnimationEvent e)
        {
            bool received = false;
            foreach (var c in gameObject.GetComponents<MonoBehaviour>())
            {
                var m = PlayerLoop.Find(c.GetType(), e.functionName, 1);
                if (m != null)
                {
                    var t = m.GetParameters()[0].ParameterType;
                    object arg = t == typeof(float) ? e.floatParameter : t == typeof(int) ? e.intParameter : t == typeof(string) ? e.stringParameter
                        : t == typeof(AnimationEvent) ? e : (object)e.objectReferenceParameter;
                    PlayerLoop.Call(c, e.functionName, arg);
                }
                else if (PlayerLoop.Find(c.GetType(), e.functionName, 0) != null) PlayerLoop.Call(c, e.functionName);
                else continue;
                received = true;
            }
            if (!received) Debug.LogError("AnimationEvent '" + e.functionName + "' on object '" + name + "' has no receiver!");
        }
    }
}
