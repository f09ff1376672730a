/// <summary>
/// Two members in order: ParkAreaTreeUnBuild is 0, ParkAreaTreeBuild is 1.
/// </summary>
public enum IndiaParkCloseTree
{
    ParkAreaTreeUnBuild,
    ParkAreaTreeBuild,
}
