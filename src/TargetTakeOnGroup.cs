/*
 * A route-point group of TargetTakePoints for putting items down, run with execution order 100. It
 * picks a random free point whose linked target is also empty, marks the point occupied and hooks
 * SetEmptyFalse onto its LinkObject's NextAction. The linked target then reads filled once the AI
 * moves on.
 */
using MelroNia;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 专门管理放下目标点，主要为Takeon
/// </summary>
[DefaultExecutionOrder(100)]
public class TargetTakeOnGroup : TargetGroup
{
    TargetTakePoint minTarget;
    protected override TargetBase GetEmptyOrMinTarget()
    {
        minTarget = null;
        // Returns null in queue mode or when no point qualifies.
        if (IsQueue == false)
        {
            candidateList.Clear();

            //通过信号判断
            foreach (var target in TargetList)
            {
                if (target.IsEmpty && target.LinkTarget.IsEmpty)
                {
                    candidateList.Add(target);
                }
            }
            if (candidateList.Count > 0)
            {
                minTarget = candidateList[Random.Range(0, candidateList.Count)] as TargetTakePoint;
                minTarget.IsEmpty = false;
                minTarget.LinkObject.NextAction += minTarget.SetEmptyFalse;//放下物品后替换节点空为false
            }
        }
        return minTarget;
    }

    protected override int GetTotalAICount()
    {
        int allCount = 0;
        foreach (var target in TargetList)
        {
            // A point whose linked target is filled counts as used. Example: 4 points with 3
            // filled links give 3, plus the next groups' totals under DependOnNext.
            allCount += target.LinkTarget.IsEmpty ? 0 : 1;
        }

        if (hasLinkTargetGroup && linkGroupMustPass.DependOnNext)
        {
            foreach (var group in linkGroupMustPass.NextTargetGroupList)
            {
                allCount += group.TotalAICount;
            }
        }
        return allCount;
    }

    List<TargetBase> candidateList = new List<TargetBase>();
}
