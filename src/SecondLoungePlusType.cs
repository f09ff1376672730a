/// <summary>
/// Two members numbered from 0: secondLoungePlus 0, secondLoungePlus1 1.
/// </summary>
public enum SecondLoungePlusType
{
    secondLoungePlus,
    secondLoungePlus1,
}
