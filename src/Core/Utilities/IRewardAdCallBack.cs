/*
 * Reward ad outcome callbacks; both carry the int plf, and failure also carries opt and an error
 * code.
 */
namespace Core.Utilities
{
    public interface IRewardAdCallBack
    {
        void WatchSuccess(int plf);
        void WatchFailed(int opt, int errorCode, int plf);

    }
}
