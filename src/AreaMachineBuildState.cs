/// <summary>
/// Three values, numbered 0, 1 and 2 in the order written here.
/// </summary>
public enum AreaMachineBuildState
{
    unBuild,
    Build,
    AreaMaching,
}
