/*
 * Ad slot kinds and screen orientations, with explicit values from Banner 0 to DrawFeed 7.
 */
namespace ByteDance.Union
{
    public enum AdSlotType
    {
        Banner = 0,
        InteractionAd = 1,
        Splash = 2,
        CachedSplash = 3,
        Feed = 4,
        RewardVideo = 5,
        FullScreenVideo = 6,
        DrawFeed = 7
    }

    public enum AdOrientation
    {
        Vertical = 0,
        Horizontal = 1
    }
}
