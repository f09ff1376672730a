/// <summary>
/// Enum of two sides numbered from 0: Left 0, Right 1.
/// </summary>
public enum PoleType
{
    Left,
    Right,
}
