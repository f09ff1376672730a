/*
 * Selects whether easing comes from an Ease value or an AnimationCurve; Ease is the default.
 */
namespace King.UI.Animation
{
    public enum EaseType
    {
        Ease,
        AnimationCurve
    }
}
