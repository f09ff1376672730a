/// <summary>
/// Two members in order: IndiaLoungeSecondUnBuild is 0, IndiaLoungeSecondBuild is 1.
/// </summary>
public enum IndiaLoungeSecondBuildState
{
    IndiaLoungeSecondUnBuild,
    IndiaLoungeSecondBuild,
}
