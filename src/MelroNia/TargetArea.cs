/*
 * Picks the group that should receive the next assignment by scanning active, non-empty groups and
 * keeping the one with the lowest AI count per unit of weight. It then returns that group's next
 * target. If no group qualifies, it falls back to the angry target when one is flagged.
 */
using UnityEngine;
using DG.Tweening;
using MelroNia;
using UnityEngine.Playables;

namespace MelroNia
{
    [DefaultExecutionOrder(80)]
    public class TargetArea : TargetAreaBase
    {
        public override TargetBase GetNextTarget()
        {
            var group = this.GetNextTargetGroup();
            // Returns null when no group qualifies.
            return group ? group.GetNextTarget() : null;
        }

        public override TargetBase GetNextAngryTarget()
        {
            return GetNextTarget();
        }

        public override TargetGroupBase GetNextTargetGroup()
        {
            // minGroup is a field, so it is reset on every call instead of carrying over the
            // previous pick.
            minGroup = null;
            minGroupList.Clear();
            foreach (var group in TargetGroupList)
            {
                if (group.TargetList.Count > 0 && group.gameObject.activeSelf)
                {
                    if (!minGroup)
                    {
                        minGroup = group;
                    }
                    else if (minGroup.IsFull ||
                             ((minGroup.IsDependOnConnectFull && minGroup.linkGroupMustPass.MustPassPhase == MustPassPhaseEnum.Block)))
                    {
                        // A full current pick, or one blocked by its linked must-pass group, gives
                        // way to any later candidate, even a busier one.
                        minGroup = group;
                    }
                    else if (group.TotalAICount == minGroup.TotalAICount)
                    {
                        // On equal AI counts the heavier group wins, and on equal weight the
                        // earlier one is kept.
                        if (group.Weight > minGroup.Weight)
                            minGroup = group;
                    }
                    else if (group.TotalAICount / group.Weight < minGroup.TotalAICount / minGroup.Weight)
                    {
                        // Example: 4 AIs at weight 2 gives 2, which beats 3 AIs at weight 1, which
                        // gives 3, so the first group is kept.
                        minGroup = group;
                    }
                }
            }

            if (!minGroup && hasAngryTarget)
            {
                minGroup = AngryTarget;
            }

            return minGroup;
        }
    }
}
