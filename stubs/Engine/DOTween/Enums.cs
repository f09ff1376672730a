// Stands in for DOTween's public enums and the TweenCallback delegate (DG.Tweening).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        /// <summary>
        /// The Flash eases and DOTween's internal ease values are absent here; the others keep
        /// DOTween's order.
        /// </summary>
        InBounce, OutBounce, InOutBounce
    }

    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    public enum AxisConstraint { None = 0, X = 2, Y = 4, Z = 8, W = 16 }
    public enum PathType { Linear, CatmullRom, CubicBezier }
    public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
    public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }
}
