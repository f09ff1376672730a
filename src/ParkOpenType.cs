/// <summary>
/// Enum of two members numbered from 0: ParkOpen1 0, ParkOpen2 1.
/// </summary>
public enum ParkOpenType
{
    ParkOpen1,
    ParkOpen2,
}
