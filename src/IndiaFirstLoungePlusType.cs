/// <summary>
/// A single member, IndiaFirstLoungePlus, which is the enum's default value 0.
/// </summary>
public enum IndiaFirstLoungePlusType
{
    IndiaFirstLoungePlus,
}
