/*
 * Pointer data for a held mouse button; drag panning accepts only button 0.
 */
public class MouseButtonInfo : PointerActionInfo
{
    public int mouseButtonId;
}
