/// <summary>
/// Three values: SINGULAR is 0, OnlyString is 1, MultiDelegete is 2.
/// </summary>
public enum DelegeteType
{
    SINGULAR,
    OnlyString,
    MultiDelegete,
}
