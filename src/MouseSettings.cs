/// <summary>
/// Groups a mouse button number with scale factors for pointer movement and wheel scrolling; the
/// constructor copies all three values.
/// </summary>
public struct MouseSettings
{
	public int mouseButtonID;

	public float pointerSensitivity;
	public float wheelSensitivity;

	public MouseSettings(int mouseButtonID, float pointerSensitivity, float wheelSensitivity)
	{
		this.mouseButtonID = mouseButtonID;

		this.pointerSensitivity = pointerSensitivity;
		this.wheelSensitivity   = wheelSensitivity;
	}
}
