/// <summary>
/// Two members in order: IndiaLoungeFourthUnBuild is 0, IndiaLoungeFourthBuild is 1.
/// </summary>
public enum IndiaLoungeFourthBuildState
{
    IndiaLoungeFourthUnBuild,
    IndiaLoungeFourthBuild,
}
