// Stands in for the ad SDK's RewardVideoAd. Shown, it plays through as a watched video does: show,
// video complete, reward verify and close reach the interaction listener, one a frame on later frames.
// Dispose during playback (as the game does on completion) lets the playback finish.
using System;

namespace ByteDance.Union
{
    public sealed class RewardVideoAd : IDisposable
    {
        readonly AdSlot slot;
        IRewardAdInteractionListener interaction;

        internal RewardVideoAd(AdSlot slot) { this.slot = slot; }

        public bool IsDownloaded { get; set; }

        public void SetRewardAdInteractionListener(IRewardAdInteractionListener listener) => interaction = listener;

        public void SetDownloadListener(IAppDownloadListener listener) { }

        public void ShowRewardVideoAd()
        {
            var l = interaction;
            if (l == null) return;
            Action[] steps =
            {
                l.OnAdShow,
                l.OnVideoComplete,
                () => l.OnRewardVerify(true, slot.RewardAmount, slot.RewardName),
                l.OnAdClose,
            };
            Play(steps, 0);
        }

        static void Play(Action[] steps, int i)
        {
            if (i < steps.Length) UnityDispatcher.PostTask(() => { steps[i](); Play(steps, i + 1); });
        }

        public void Dispose() { }
    }

    public sealed class ExpressRewardVideoAd : IDisposable
    {
        public void Dispose() { }
    }
}
