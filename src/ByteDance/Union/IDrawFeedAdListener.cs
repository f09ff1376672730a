/*
 * Draw feed ad loading reports an error code and message or a list of ads.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ByteDance.Union
{
    public interface IDrawFeedAdListener
    {
        void OnError(int code, string message);
        void OnDrawFeedAdLoad(IList<DrawFeedAd> ads);
    }
}
