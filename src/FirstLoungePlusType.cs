/// <summary>
/// Two values: firstLoungePlus is 0 and firstLoungePlus1 is 1.
/// </summary>
public enum FirstLoungePlusType
{
    firstLoungePlus,
    firstLoungePlus1,
}
