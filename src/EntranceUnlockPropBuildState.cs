/// <summary>
/// Two values: EntrancePropUnBuild is 0 and EntrancePropBuild is 1.
/// </summary>
public enum EntranceUnlockPropBuildState
{
    EntrancePropUnBuild,
    EntrancePropBuild,
}
