/// <summary>
/// Two values: IndiaLoungeFirstUnBuild is 0 and IndiaLoungeFirstBuild is 1.
/// </summary>
public enum IndiaLoungeFirstBuildState
{
    IndiaLoungeFirstUnBuild,
    IndiaLoungeFirstBuild,
}
