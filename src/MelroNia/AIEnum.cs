/*
 * AI kinds; Passenger is pinned to 3, which leaves 2 unused, so Car is 4.
 */
namespace MelroNia
{
    /// <summary>
    /// AI类型
    /// </summary>
    public enum AIEnum
    {
        TestCar,
        TestPassenger,
        Passenger = 3,
        Car,
        LSG,
        Passenger2,
        CarGuid,
        indiarw,
    }
}
