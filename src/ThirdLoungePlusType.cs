/// <summary>
/// Two third-lounge-plus kinds, thirdLoungePlus is 0 and thirdLoungePlus1 is 1.
/// </summary>
public enum ThirdLoungePlusType
{
    thirdLoungePlus,
    thirdLoungePlus1,
}
