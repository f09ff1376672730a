/*
 * Button loop animation states; Normal is value 0 and so the default.
 */
namespace King.UI.Animation
{
    public enum ButtonLoopAnimationType
    {
        Normal,
        Selected,
    }
}
