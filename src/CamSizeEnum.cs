/// <summary>
/// Five camera levels, numbered 0 to 4; LevelMax is the last, value 4.
/// </summary>
public enum CamSizeEnum
{
    Level1,
    Level2,
    Level3,
    Level4,
    LevelMax,
}
