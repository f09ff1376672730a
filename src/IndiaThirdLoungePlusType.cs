/// <summary>
/// Holds a single member, IndiaThirdLoungePlus, whose underlying value is 0.
/// </summary>
public enum IndiaThirdLoungePlusType
{
    IndiaThirdLoungePlus,
}
