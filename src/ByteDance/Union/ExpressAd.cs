/*
 * Express ad loading returns an error or a list of ads; dislike callbacks report a selection,
 * cancel or refusal.
 */
using UnityEngine;
using System.Collections.Generic;

namespace ByteDance.Union
{
    public interface IExpressAdListener
    {
        void OnError(int code, string message);
        void OnExpressAdLoad(List<ExpressAd> ads);
    }

    public interface IDislikeInteractionListener
    {
        void OnSelected(int index, string value);

        void OnCancel();

        void OnRefuse();
    }
}
