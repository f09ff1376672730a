// Stands in for DOTween's static entry (DG.Tweening.DOTween) and its tween manager: every live tween
// advances on the stand-in's player loop (StandIn.TweenUpdate), after Invoke timers and before LateUpdate.
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool hooked;

        static void Hook()
        {
            if (hooked) return;
            hooked = true;
            StandIn.TweenUpdate += Update;
            StandIn.Resetting += Clear;
        }

        static void Clear()
        {
            tweens.Clear();
            StandIn.TweenUpdate -= Update;
            StandIn.Resetting -= Clear;
            hooked = false;
        }

        static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.sequence != null) continue;
                // A tween whose target was destroyed is killed (DOTween's safe mode).
                if (t.target is Object o && o == null) { t.Kill(false); continue; }
                t.Update(t.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
            tweens.RemoveAll(t => !t.active || t.sequence != null);
        }

        internal static T Add<T>(T t) where T : Tween { Hook(); tweens.Add(t); return t; }

        internal static TweenerCore<T1, T2, TO> Make<T1, T2, TO>(object target, DOGetter<T1> getter, DOSetter<T1> setter,
            T2 endValue, float duration, Plug<T1, T2, TO> plug, TO options = default) where TO : struct, IPlugOptions
            => Add(new TweenerCore<T1, T2, TO> { target = target, getter = getter, setter = setter, endValue = endValue, duration = duration, plug = plug, plugOptions = options });

        public static Sequence Sequence() => Add(new Sequence());

        // Kills the running tweens whose target or id is the given object; answers how many.
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            if (targetOrId == null) return 0;
            foreach (var t in tweens.ToArray())
                if (t.active && t.sequence == null && (ReferenceEquals(t.target, targetOrId) || (t.id != null && t.id.Equals(targetOrId)))) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && t.sequence == null) { t.Kill(complete); n++; }
            return n;
        }
    }

    public class TweenParams
    {
        internal int loops = 1;
        internal LoopType loopType;

        public TweenParams SetLoops(int loops, LoopType? loopType = null)
        {
            this.loops = loops;
            if (loopType.HasValue) this.loopType = loopType.Value;
            return this;
        }
    }
}
