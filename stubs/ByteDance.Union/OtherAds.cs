// Stands in for the ad SDK's other ad kinds, named only by the listener interfaces vendored in
// src/ByteDance/Union; the game shows none of them.
using System;

namespace ByteDance.Union
{
    public sealed class NativeAd : IDisposable { public void Dispose() { } }
    public sealed class FeedAd : IDisposable { public void Dispose() { } }
    public sealed class DrawFeedAd : IDisposable { public void Dispose() { } }
    public sealed class ExpressAd : IDisposable { public void Dispose() { } }
    public sealed class BannerAd : IDisposable { public void Dispose() { } }
    public sealed class InteractionAd : IDisposable { public void Dispose() { } }
    public sealed class BUSplashAd : IDisposable { public void Dispose() { } }
}
