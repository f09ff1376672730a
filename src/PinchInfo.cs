/*
 * The two touches of a pinch, as InputController reports them.
 */
public class PinchInfo
{
    public TouchInfo touch1;
    public TouchInfo touch2;
}
