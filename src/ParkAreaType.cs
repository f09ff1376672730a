/// <summary>
/// Enum of two members numbered from 0: Parking1 0, Parking2 1.
/// </summary>
public enum ParkAreaType
{
    Parking1,
    Parking2,
}
