/// <summary>
/// Names of single level-up targets: Entrance 0, GymRoom 1, RestRoom 2.
/// </summary>
public enum LvUpTargetEnum
{
    Entrance,
    GymRoom,
    RestRoom,
}
