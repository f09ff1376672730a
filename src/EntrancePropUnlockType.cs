/// <summary>
/// A single member, EntranceProp, which is the enum's default value 0.
/// </summary>
public enum EntrancePropUnlockType
{
    EntranceProp,
}
