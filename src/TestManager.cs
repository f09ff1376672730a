/// <summary>
/// Holds one shared static cost value, initialised to 1000.
/// </summary>
public class TestManager
{
	public static int cost = 1000;
}
