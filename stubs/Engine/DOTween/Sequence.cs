// Stands in for DOTween's Sequence (DG.Tweening): tweens and callbacks placed on one timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        internal sealed class Item { public float at; public Tween tween; public TweenCallback callback; }

        internal readonly List<Item> items = new List<Item>();
        internal float lastAppendAt;
        float lastT;
        int lastLoop;
        bool fresh = true;

        internal Sequence() { ease = Ease.Linear; }

        internal Sequence Add(float at, Tween t, TweenCallback cb)
        {
            if (t != null)
            {
                if (!t.active || t.sequence != null) return this;
                t.sequence = this;
                if (t.loops < 0) t.loops = 1;
                if (at + t.SeqDuration > duration) duration = at + t.SeqDuration;
            }
            else if (at > duration) duration = at;
            items.Add(new Item { at = at, tween = t, callback = cb });
            return this;
        }

        internal override void Startup() { }

        internal void ResetTimeline() { lastT = 0; lastLoop = 0; fresh = true; }

        internal override void Apply(int loop, float easedPos)
        {
            if (loop != lastLoop)
            {
                if (loopType != LoopType.Yoyo && loop > lastLoop)
                {
                    RenderAt(duration);
                    for (int i = items.Count - 1; i >= 0; i--) items[i].tween?.SeqGoto(0, false);
                    lastT = 0;
                    fresh = true;
                }
                lastLoop = loop;
            }
            RenderAt(easedPos * duration);
        }

        void RenderAt(float t)
        {
            if (t >= lastT)
            {
                foreach (var it in items.ToArray())
                {
                    if (!active) return;
                    if (it.callback != null)
                    {
                        if (it.at <= t && (fresh || lastT < it.at)) it.callback();
                    }
                    else if (it.at <= t && it.at + it.tween.SeqDuration >= lastT) it.tween.SeqGoto(t - it.at, true);
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    var it = items[i];
                    if (it.tween != null && it.at <= lastT && it.at + it.tween.SeqDuration >= t) it.tween.SeqGoto(t - it.at, false);
                }
            }
            lastT = t;
            fresh = false;
        }
    }
}
