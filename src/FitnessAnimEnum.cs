/// <summary>
/// Two values: First is 0 and Second is 1.
/// </summary>
public enum FitnessAnimEnum
{
    First,
    Second,
}
