// Stands in for the ad SDK's entry point (SDK) and its loader (AdNative). There is no ad network: a
// rewarded-video load always succeeds, answering the listener on a later frame.
namespace ByteDance.Union
{
    public sealed class SDK
    {
        public static AdNative CreateAdNative() => new AdNative();
    }

    public sealed class AdNative
    {
        internal AdNative() { }

        public void LoadRewardVideoAd(AdSlot adSlot, IRewardVideoAdListener listener)
        {
            var ad = new RewardVideoAd(adSlot);
            UnityDispatcher.PostTask(() =>
            {
                listener.OnRewardVideoAdLoad(ad);
                UnityDispatcher.PostTask(listener.OnRewardVideoCached);
            });
        }
    }
}
