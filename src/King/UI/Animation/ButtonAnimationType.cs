/*
 * How a button animates; Punch is value 0 and so the default for unset fields.
 */
namespace King.UI.Animation
{
    public enum ButtonAnimationType
    {
        Punch,
        State,
        Animator
    }
}
