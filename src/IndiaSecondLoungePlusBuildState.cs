/// <summary>
/// Two members in order: IndiaSecondLoungePlusUnBuild is 0, IndiaSecondLoungePlusBuild is 1.
/// </summary>
public enum IndiaSecondLoungePlusBuildState
{
    IndiaSecondLoungePlusUnBuild,
    IndiaSecondLoungePlusBuild,
}
