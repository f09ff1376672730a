/// <summary>
/// Two members numbered from 0: secondPlus 0, secondPlus1 1.
/// </summary>
public enum SecondPlusType
{
    secondPlus,
    secondPlus1,
}
