/*
 * UI animation purposes, with Undefined as value 0 and so the enum's default.
 */
namespace King.UI.Animation
{
    public enum AnimationType
    {
        Undefined,
        Show,
        Hide,
        Loop,
        Punch,
        State
    }
}
