// Stands in for DOTween's easing functions (the standard Penner equations; DG.Tweening.Core.Easing).
using System;

namespace DG.Tweening.Core.Easing
{
    internal static class EaseManager
    {
        const float S = 1.70158f, PI = (float)Math.PI;

        static float Pow(float b, float e) => (float)Math.Pow(b, e);
        static float Sin(float a) => (float)Math.Sin(a);
        static float Cos(float a) => (float)Math.Cos(a);
        static float Sqrt(float a) => (float)Math.Sqrt(a);

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }

        // t: position in [0,1]; returns the eased position (may leave [0,1] for Back and Elastic).
        public static float Evaluate(Ease ease, float t)
        {
            float u;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - Cos(t * PI / 2);
                case Ease.OutSine: return Sin(t * PI / 2);
                case Ease.InOutSine: return -0.5f * (Cos(PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.Unset:
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -0.5f * ((2 * t - 1) * (2 * t - 3) - 1);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: u = t - 1; return u * u * u + 1;
                case Ease.InOutCubic: u = 2 * t; if (u < 1) return 0.5f * u * u * u; u -= 2; return 0.5f * (u * u * u + 2);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: u = t - 1; return -(u * u * u * u - 1);
                case Ease.InOutQuart: u = 2 * t; if (u < 1) return 0.5f * u * u * u * u; u -= 2; return -0.5f * (u * u * u * u - 2);
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: u = t - 1; return u * u * u * u * u + 1;
                case Ease.InOutQuint: u = 2 * t; if (u < 1) return 0.5f * u * u * u * u * u; u -= 2; return 0.5f * (u * u * u * u * u + 2);
                case Ease.InExpo: return t == 0 ? 0 : Pow(2, 10 * (t - 1));
                case Ease.OutExpo: return t == 1 ? 1 : 1 - Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t == 0 || t == 1) return t;
                    u = 2 * t; return u < 1 ? 0.5f * Pow(2, 10 * (u - 1)) : 0.5f * (2 - Pow(2, -10 * (u - 1)));
                case Ease.InCirc: return -(Sqrt(1 - t * t) - 1);
                case Ease.OutCirc: u = t - 1; return Sqrt(1 - u * u);
                case Ease.InOutCirc: u = 2 * t; if (u < 1) return -0.5f * (Sqrt(1 - u * u) - 1); u -= 2; return 0.5f * (Sqrt(1 - u * u) + 1);
                // Amplitude and period are fixed here, at 1 and 0.3 (0.45 for InOutElastic);
                // DOTween takes them from the tween's amplitude and period settings.
                case Ease.InElastic:
                    if (t == 0 || t == 1) return t;
                    u = t - 1; return -(Pow(2, 10 * u) * Sin((u - 0.075f) * 2 * PI / 0.3f));
                case Ease.OutElastic:
                    if (t == 0 || t == 1) return t;
                    return Pow(2, -10 * t) * Sin((t - 0.075f) * 2 * PI / 0.3f) + 1;
                case Ease.InOutElastic:
                    if (t == 0 || t == 1) return t;
                    u = 2 * t - 1;
                    return u < 0 ? -0.5f * Pow(2, 10 * u) * Sin((u - 0.1125f) * 2 * PI / 0.45f)
                                 : 0.5f * Pow(2, -10 * u) * Sin((u - 0.1125f) * 2 * PI / 0.45f) + 1;
                case Ease.InBack: return t * t * ((S + 1) * t - S);
                case Ease.OutBack: u = t - 1; return u * u * ((S + 1) * u + S) + 1;
                case Ease.InOutBack:
                    {
                        const float s = S * 1.525f; u = 2 * t;
                        if (u < 1) return 0.5f * (u * u * ((s + 1) * u - s));
                        u -= 2; return 0.5f * (u * u * ((s + 1) * u + s) + 2);
                    }
                case Ease.InBounce: return 1 - OutBounce(1 - t);
                case Ease.OutBounce: return OutBounce(t);
                case Ease.InOutBounce: return t < 0.5f ? (1 - OutBounce(1 - 2 * t)) * 0.5f : OutBounce(2 * t - 1) * 0.5f + 0.5f;
                default: return t;
            }
        }
    }
}
