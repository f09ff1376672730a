/// <summary>
/// Two values: firstFPlus is 0 and firstFPlus1 is 1.
/// </summary>
public enum FirstFPlusType
{
    firstFPlus,
    firstFPlus1,
}
