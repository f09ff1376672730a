/// <summary>
/// Two values: IndiafirstLoungePlusUnBuild is 0 and IndiafirstLoungePlusBuild is 1.
/// </summary>
public enum IndiaFirstLoungePlusBuildState
{
    IndiafirstLoungePlusUnBuild,
    IndiafirstLoungePlusBuild,
}
