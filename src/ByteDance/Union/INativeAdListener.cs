/*
 * Native ad loading reports an error, or a Java list object with the ad.
 */
using UnityEngine;

namespace ByteDance.Union
{
    public interface INativeAdListener
    {
        void OnError(int code, string message);
        void OnNativeAdLoad(AndroidJavaObject list , NativeAd ad);
    }
}
