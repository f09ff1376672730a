/// <summary>
/// One member, ILFBox (0), named like IndiaLoungeFirstType's but a separate type.
/// </summary>
public enum IndiaLoungeFourthType
{
    ILFBox,
}
