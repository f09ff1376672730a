/// <summary>
/// Two members in order: IndiaLoungeThirdUnBuild is 0, IndiaLoungeThirdBuild is 1.
/// </summary>
public enum IndiaLoungeThirdBuildState
{
    IndiaLoungeThirdUnBuild,
    IndiaLoungeThirdBuild,
}
