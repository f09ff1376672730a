/// <summary>
/// Two values: IndiaFourthLoungePlusUnBuild is 0 and IndiaFourthLoungePlusBuild is 1.
/// </summary>
public enum IndiaFourthLoungePlusBuildState
{
    IndiaFourthLoungePlusUnBuild,
    IndiaFourthLoungePlusBuild,
}
