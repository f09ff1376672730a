/// <summary>
/// Two members in order: IndiaThirdLoungePlusUnBuild is 0, IndiaThirdLoungePlusBuild is 1.
/// </summary>
public enum IndiaThirdLoungePlusBuildState
{
    IndiaThirdLoungePlusUnBuild,
    IndiaThirdLoungePlusBuild,
}
