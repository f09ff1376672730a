/// <summary>
/// Holds a single member, ILSBox, whose underlying value is 0.
/// </summary>
public enum IndiaLoungeSecondType
{
    ILSBox,
}
