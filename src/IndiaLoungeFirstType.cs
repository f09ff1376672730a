/// <summary>
/// Holds a single member, ILFBox, whose underlying value is 0.
/// </summary>
public enum IndiaLoungeFirstType
{
    ILFBox,
}
