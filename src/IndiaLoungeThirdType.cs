/// <summary>
/// Holds a single member, ILTBox, whose underlying value is 0.
/// </summary>
public enum IndiaLoungeThirdType
{
    ILTBox,
}
