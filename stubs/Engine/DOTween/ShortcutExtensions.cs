// Stands in for DOTween's ShortcutExtensions (DG.Tweening): the Transform shortcuts the game calls and DOKill.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static TweenerCore<Vector3, Vector3, VectorOptions> V(Transform t, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float duration, AxisConstraint axis, bool snapping)
            => DOTween.Make(t, g, s, end, duration, VectorPlug.I, new VectorOptions { axisConstraint = axis, snapping = snapping });

        static TweenerCore<Vector3, Vector3, VectorOptions> Local(Transform t, Vector3 end, float duration, AxisConstraint axis, bool snapping)
            => V(t, () => t.localPosition, x => t.localPosition = x, end, duration, axis, snapping);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => V(target, () => target.position, x => target.position = x, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, snapping);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => Local(target, endValue, duration, AxisConstraint.None, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => Local(target, new Vector3(endValue, 0, 0), duration, AxisConstraint.X, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => Local(target, new Vector3(0, endValue, 0), duration, AxisConstraint.Y, snapping);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
            => Local(target, new Vector3(0, 0, endValue), duration, AxisConstraint.Z, snapping);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
            => V(target, () => target.localScale, x => target.localScale = x, new Vector3(endValue, endValue, endValue), duration, AxisConstraint.None, false);

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
            => V(target, () => target.localScale, x => target.localScale = x, endValue, duration, AxisConstraint.None, false);

        // Punches: the value swings about where it was when the tween starts, toward punch first, vibrato
        // times over the duration, each swing smaller (back swings scaled by elasticity), and ends where it began.
        static Tweener Punch(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            var origin = Vector3.zero;
            var t = DOTween.Make(target, () => 0f, p =>
            {
                float f = p >= 1 ? 0 : Mathf.Sin(p * Mathf.PI * vibrato) * (1 - p);
                setter(origin + punch * (f < 0 ? f * elasticity : f));
            }, 1f, duration, FloatPlug.I);
            t.specialStartup = tw => origin = getter();
            return t;
        }

        /// <summary>
        /// snapping is ignored here; DOTween rounds the tweened values to whole numbers when it is
        /// set.
        /// </summary>
        public static Tweener DOPunchPosition(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false)
            => Punch(target, () => target.localPosition, x => target.localPosition = x, punch, duration, vibrato, elasticity);
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
            => Punch(target, () => target.localRotation.eulerAngles, x => target.localRotation = Quaternion.Euler(x), punch, duration, vibrato, elasticity);
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
            => Punch(target, () => target.localScale, x => target.localScale = x, punch, duration, vibrato, elasticity);

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => DOTween.Make(target, () => target.rotation, x => target.rotation = x, endValue, duration, QuaternionPlug.I, new QuaternionOptions { rotateMode = mode });

        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => DOTween.Make(target, () => target.localRotation, x => target.localRotation = x, endValue, duration, QuaternionPlug.I, new QuaternionOptions { rotateMode = mode });

        // Turns to face the point (read when the tween starts); a constraint keeps the rotation to that axis.
        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            var t = target.DORotate(Vector3.zero, duration);
            t.specialStartup = tw =>
            {
                var cur = target.rotation.eulerAngles;
                var dir = towards - target.position;
                var look = dir == Vector3.zero ? cur : Quaternion.LookRotation(dir, up ?? Vector3.up).eulerAngles;
                switch (axisConstraint)
                {
                    case AxisConstraint.X: look = new Vector3(look.x, cur.y, cur.z); break;
                    case AxisConstraint.Y: look = new Vector3(cur.x, look.y, cur.z); break;
                    case AxisConstraint.Z: look = new Vector3(cur.x, cur.y, look.z); break;
                }
                tw.endValue = look;
            };
            return t;
        }

        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration,
            PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
            => DOTween.Make(target, () => target.position, x => target.position = x, new Path(pathType, path, pathType == PathType.Linear ? 1 : resolution, gizmoColor),
                duration, PathPlug.I, new PathOptions { mode = pathMode });

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
