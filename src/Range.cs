/// <summary>
/// Pairs a minimum and a maximum float exactly as given, without reordering them.
/// </summary>
public struct Range
{
	public float min;
	public float max;

	public Range(float min, float max)
	{
		this.min = min;
		this.max = max;
	}
}
