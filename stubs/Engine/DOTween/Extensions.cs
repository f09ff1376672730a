// Stands in for DOTween's TweenSettingsExtensions and TweenExtensions (DG.Tweening): settings,
// callbacks, sequence building and control of a tween.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (!t.started) t.loops = loops == 0 ? 1 : loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.SetLoops(loops); if (!t.started) t.loopType = loopType; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { if (!t.started) t.delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (!t.started) t.isRelative = isRelative; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
        /// <summary>
        /// Only loops and loop type are copied from the params here; DOTween applies every setting
        /// the params hold.
        /// </summary>
        public static T SetAs<T>(this T t, TweenParams p) where T : Tween => t.SetLoops(p.loops, p.loopType);

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnPause<T>(this T t, TweenCallback action) where T : Tween { t.onPause = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        public static Sequence Append(this Sequence s, Tween t) { s.lastAppendAt = s.duration; return s.Add(s.duration, t, null); }
        public static Sequence Join(this Sequence s, Tween t) => s.Add(s.lastAppendAt, t, null);
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { s.lastAppendAt = atPosition; return s.Add(atPosition, t, null); }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.lastAppendAt = s.duration; s.duration += interval; return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) => s.Add(s.duration, null, callback);
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) => s.Add(atPosition, null, callback);

        public static TweenerCore<UnityEngine.Vector3, Path, PathOptions> SetOptions(this TweenerCore<UnityEngine.Vector3, Path, PathOptions> t,
            bool closePath, AxisConstraint lockPosition = AxisConstraint.None, AxisConstraint lockRotation = AxisConstraint.None)
        {
            t.plugOptions.isClosedPath = closePath;
            t.plugOptions.lockPositionAxis = lockPosition;
            t.plugOptions.lockRotationAxis = lockRotation;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false) => t.Kill(complete);
        public static void Complete(this Tween t) => t.Complete();
        public static T Pause<T>(this T t) where T : Tween { if (t.active && t.playing) { t.playing = false; t.onPause?.Invoke(); } return t; }
        public static T Play<T>(this T t) where T : Tween { if (t.active && !t.playing) { t.playing = true; if (t.started) t.onPlay?.Invoke(); } return t; }
        public static void Restart(this Tween t, bool includeDelay = true) { if (t.active) { t.Rewind(true); if (!includeDelay) t.elapsedDelay = t.delay; } }
        public static void Rewind(this Tween t, bool includeDelay = true) { if (t.active) { t.Rewind(false); if (!includeDelay) t.elapsedDelay = t.delay; } }
        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t.active && t.playing && !t.complete;
        public static bool IsComplete(this Tween t) => t.complete;
    }
}
