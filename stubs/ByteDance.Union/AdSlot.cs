// Stands in for the ad SDK's AdSlot and its Builder: the settings of one ad request.
namespace ByteDance.Union
{
    public sealed class AdSlot
    {
        internal string CodeId, RewardName, UserID, MediaExtra;
        internal int RewardAmount, ImageWidth, ImageHeight;
        internal bool SupportDeepLink;
        internal AdOrientation Orientation;

        public sealed class Builder
        {
            readonly AdSlot slot = new AdSlot();

            public Builder SetCodeId(string codeId) { slot.CodeId = codeId; return this; }
            public Builder SetSupportDeepLink(bool support) { slot.SupportDeepLink = support; return this; }
            public Builder SetImageAcceptedSize(int width, int height) { slot.ImageWidth = width; slot.ImageHeight = height; return this; }
            public Builder SetRewardName(string name) { slot.RewardName = name; return this; }
            public Builder SetRewardAmount(int amount) { slot.RewardAmount = amount; return this; }
            public Builder SetUserID(string id) { slot.UserID = id; return this; }
            public Builder SetMediaExtra(string extra) { slot.MediaExtra = extra; return this; }
            public Builder SetOrientation(AdOrientation orientation) { slot.Orientation = orientation; return this; }
            public AdSlot Build() => slot;
        }
    }
}
