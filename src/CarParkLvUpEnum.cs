/// <summary>
/// Two values: CarSpawnTime is 0 and PassengerSpawnTime is 1.
/// </summary>
public enum CarParkLvUpEnum
{
    CarSpawnTime,
    PassengerSpawnTime,
}
