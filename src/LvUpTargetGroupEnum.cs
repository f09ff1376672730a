/// <summary>
/// Names of level-up target groups: Wardrobe is 0 and CarPark is 1.
/// </summary>
public enum LvUpTargetGroupEnum
{
    Wardrobe,
    CarPark,
}
