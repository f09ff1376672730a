// Stands in for DOTween's TweenerCore<T1,T2,TPlugOptions> (DG.Tweening.Core), its getter/setter delegates,
// the plug-in options (DG.Tweening.Plugins.Options) and the value plug-ins that interpolate them.
using System;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct, IPlugOptions
    {
        internal T2 startValue, endValue, changeValue;
        internal TPlugOptions plugOptions;
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;
        internal Plug<T1, T2, TPlugOptions> plug;
        internal Action<TweenerCore<T1, T2, TPlugOptions>> specialStartup;

        internal override void Startup() { specialStartup?.Invoke(this); plug.Startup(this); }
        internal override void Apply(int loop, float easedPos) => plug.Apply(this, (loopType == LoopType.Incremental ? loop : 0) + easedPos);
    }

    // Reads the start value when the tween starts, and sets the value for a position p
    // (eased position, plus the number of finished loops for incremental loops).
    internal abstract class Plug<T1, T2, TO> where TO : struct, IPlugOptions
    {
        public abstract void Startup(TweenerCore<T1, T2, TO> t);
        public abstract void Apply(TweenerCore<T1, T2, TO> t, float p);
    }

    internal sealed class FloatPlug : Plug<float, float, FloatOptions>
    {
        public static readonly FloatPlug I = new FloatPlug();
        public override void Startup(TweenerCore<float, float, FloatOptions> t)
        {
            t.startValue = t.getter();
            if (t.isRelative) t.endValue += t.startValue;
            t.changeValue = t.endValue - t.startValue;
        }
        public override void Apply(TweenerCore<float, float, FloatOptions> t, float p)
        {
            t.setter(t.startValue + t.changeValue * p);
        }
    }

    internal sealed class VectorPlug : Plug<Vector3, Vector3, VectorOptions>
    {
        public static readonly VectorPlug I = new VectorPlug();
        public override void Startup(TweenerCore<Vector3, Vector3, VectorOptions> t)
        {
            var s = t.startValue = t.getter();
            var e = t.endValue;
            if (t.isRelative) e += s;
            else switch (t.plugOptions.axisConstraint)
            {
                case AxisConstraint.X: e = new Vector3(e.x, s.y, s.z); break;
                case AxisConstraint.Y: e = new Vector3(s.x, e.y, s.z); break;
                case AxisConstraint.Z: e = new Vector3(s.x, s.y, e.z); break;
            }
            t.endValue = e;
            t.changeValue = e - s;
        }
        public override void Apply(TweenerCore<Vector3, Vector3, VectorOptions> t, float p)
        {
            var v = t.startValue + t.changeValue * p;
            if (t.plugOptions.snapping) v = new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z));
            var ax = t.plugOptions.axisConstraint;
            if (ax != AxisConstraint.None)
            {
                // Only the constrained axis is written, so tweens on the other axes can run at the same time.
                var cur = t.getter();
                if (ax == AxisConstraint.X) cur.x = v.x; else if (ax == AxisConstraint.Y) cur.y = v.y; else cur.z = v.z;
                v = cur;
            }
            t.setter(v);
        }
    }

    internal sealed class QuaternionPlug : Plug<Quaternion, Vector3, QuaternionOptions>
    {
        public static readonly QuaternionPlug I = new QuaternionPlug();
        static float Wrap(float a) { a %= 360; return a > 180 ? a - 360 : a < -180 ? a + 360 : a; }
        public override void Startup(TweenerCore<Quaternion, Vector3, QuaternionOptions> t)
        {
            var q = t.getter();
            t.plugOptions.startRotation = q;
            var s = t.startValue = q.eulerAngles;
            var mode = t.plugOptions.rotateMode;
            if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd) { t.changeValue = t.endValue; return; }
            if (t.isRelative) t.endValue += s;
            var c = t.endValue - s;
            if (mode == RotateMode.Fast && !t.isRelative) c = new Vector3(Wrap(c.x), Wrap(c.y), Wrap(c.z));
            t.changeValue = c;
        }
        public override void Apply(TweenerCore<Quaternion, Vector3, QuaternionOptions> t, float p)
        {
            var step = t.changeValue * p;
            switch (t.plugOptions.rotateMode)
            {
                case RotateMode.LocalAxisAdd: t.setter(t.plugOptions.startRotation * Quaternion.Euler(step)); break;
                case RotateMode.WorldAxisAdd: t.setter(Quaternion.Euler(step) * t.plugOptions.startRotation); break;
                default: t.setter(Quaternion.Euler(t.startValue + step)); break;
            }
        }
    }

    internal sealed class StringPlug : Plug<string, string, StringOptions>
    {
        public static readonly StringPlug I = new StringPlug();
        public override void Startup(TweenerCore<string, string, StringOptions> t)
        {
            t.startValue = t.getter() ?? "";
            if (t.endValue == null) t.endValue = "";
            if (t.isRelative) t.endValue = t.startValue + t.endValue;
            t.changeValue = t.endValue;
        }
        // The end text replaces the start text from the left, one character after another.
        public override void Apply(TweenerCore<string, string, StringOptions> t, float p)
        {
            string s = t.startValue, e = t.endValue;
            // richTextEnabled and scrambleMode are not read here, so rich-text tags can be cut and
            // no scrambled characters appear, unlike DOTween, which keeps tags whole and can fill
            // the unwritten part with random characters.
            int n = (int)Math.Round(e.Length * Math.Min(Math.Max(p, 0), 1));
            t.setter(e.Substring(0, n) + (s.Length > n ? s.Substring(n) : ""));
        }
    }

    internal sealed class PathPlug : Plug<Vector3, Path, PathOptions>
    {
        public static readonly PathPlug I = new PathPlug();
        public override void Startup(TweenerCore<Vector3, Path, PathOptions> t)
        {
            t.startValue = t.endValue;
            t.endValue.Build(t.getter(), t.isRelative, t.plugOptions.isClosedPath);
        }
        public override void Apply(TweenerCore<Vector3, Path, PathOptions> t, float p)
        {
            var path = t.endValue;
            int k = (int)Math.Floor(p);
            if (k > 0 && p == k) k--;
            var v = path.GetPoint(p - k) + (path.last - path.first) * k;
            var lk = t.plugOptions.lockPositionAxis;
            if (lk != AxisConstraint.None)
            {
                var cur = t.getter();
                if ((lk & AxisConstraint.X) != 0) v.x = cur.x;
                if ((lk & AxisConstraint.Y) != 0) v.y = cur.y;
                if ((lk & AxisConstraint.Z) != 0) v.z = cur.z;
            }
            t.setter(v);
        }
    }
}

namespace DG.Tweening.Plugins.Options
{
    public interface IPlugOptions { }
    /// <summary>
    /// Has no snapping field, so float tweens are never rounded here, unlike DOTween's
    /// FloatOptions, whose snapping rounds the value to whole numbers.
    /// </summary>
    public struct FloatOptions : IPlugOptions { }
    public struct VectorOptions : IPlugOptions { internal AxisConstraint axisConstraint; internal bool snapping; }
    public struct QuaternionOptions : IPlugOptions { internal RotateMode rotateMode; internal Quaternion startRotation; }
    public struct StringOptions : IPlugOptions { internal bool richTextEnabled; internal ScrambleMode scrambleMode; }
    public struct PathOptions : IPlugOptions
    {
        /// <summary>
        /// mode and lockRotationAxis are not read by this stub's path plug, which only moves the
        /// target, while DOTween's path plugin can also turn the target to face along the path.
        /// </summary>
        internal PathMode mode;
        internal bool isClosedPath;
        internal AxisConstraint lockPositionAxis, lockRotationAxis;
    }
}
