/*
 * Feed ad loading reports either an error code and message or a list of ads.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ByteDance.Union
{
    public interface IFeedAdListener
    {
        void OnError(int code, string message);
        void OnFeedAdLoad(IList<FeedAd> ads);
    }
}
