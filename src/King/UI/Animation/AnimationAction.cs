/*
 * Kinds of transform a UI animation can drive, valued from Move 0 to Fade 3.
 */
namespace King.UI.Animation
{
    public enum AnimationAction
    {
        Move,
        Rotate,
        Scale,
        Fade
    }
}
