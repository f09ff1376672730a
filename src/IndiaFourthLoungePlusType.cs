/// <summary>
/// A single member, IndiaFourthLoungePlus, which is the enum's default value 0.
/// </summary>
public enum IndiaFourthLoungePlusType
{
    IndiaFourthLoungePlus,
}
