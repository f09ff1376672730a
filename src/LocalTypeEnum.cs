/// <summary>
/// Two localization languages, where CHINESE is 0 and ENGLISH is 1.
/// </summary>
public enum LocalTypeEnum
{
    CHINESE,
    ENGLISH,
}
