/// <summary>
/// Holds a single member, IndiaSecondLoungePlus, whose underlying value is 0.
/// </summary>
public enum IndiaSecondLoungePlusType
{
    IndiaSecondLoungePlus,
}
