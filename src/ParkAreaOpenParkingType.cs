/// <summary>
/// Enum with one member, ParkOpenPArking, which takes the value 0.
/// </summary>
public enum ParkAreaOpenParkingType
{
    ParkOpenPArking,
}
