/// <summary>
/// Enum with one member, ParkCloseTree, which takes the value 0.
/// </summary>
public enum ParkAreaCloseTreeType
{
    ParkCloseTree,
}
