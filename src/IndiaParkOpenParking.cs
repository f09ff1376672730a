/// <summary>
/// Two members in order: ParkAreaParkingUnBuild is 0, ParkAreaParkingBuild is 1.
/// </summary>
public enum IndiaParkOpenParking
{
    ParkAreaParkingUnBuild,
    ParkAreaParkingBuild,
}
