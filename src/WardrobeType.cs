/// <summary>
/// 衣橱类型
/// </summary>
public enum WardrobeType
{
    /// <summary>
    /// Values start at 0 and follow declaration order, so each member's value is its number minus
    /// one: Wardrobe1 is 0, Wardrobe3 is 2 and Wardrobe30 is 29.
    /// </summary>
    Wardrobe1,
    Wardrobe2,

    /// <summary>
    /// 第三个衣橱
    /// </summary>
    Wardrobe3,
    Wardrobe4,
    Wardrobe5,
    Wardrobe6,
    Wardrobe7,
    Wardrobe8,
    Wardrobe9,
    Wardrobe10,
    Wardrobe11,
    Wardrobe12,
    Wardrobe13,
    Wardrobe14,
    Wardrobe15,
    Wardrobe16,
    Wardrobe17,
    Wardrobe18,
    Wardrobe19,
    Wardrobe20,
    Wardrobe21,
    Wardrobe22,
    Wardrobe23,
    Wardrobe24,
    Wardrobe25,
    Wardrobe26,
    Wardrobe27,
    Wardrobe28,
    Wardrobe29,
    Wardrobe30        
}
