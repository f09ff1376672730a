/// <summary>
/// A single member, Entrance, which is the enum's default value 0.
/// </summary>
public enum EntranceType
{
    Entrance,
}
