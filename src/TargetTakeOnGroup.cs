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
        if (IsQueue == false)
        {
            candidateList.Clear();

            //通过信号判断
            foreach (var t in TargetList)
            {
                if (t.IsEmpty && t.LinkTarget.IsEmpty)
                {
                    candidateList.Add(t);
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
        foreach (var t in TargetList)
        {
            allCount += t.LinkTarget.IsEmpty ? 0 : 1;
        }

        if (hasLinkTargetGroup && linkGroupMustPass.DependOnNext)
        {
            foreach (var t in linkGroupMustPass.NextTargetGroupList)
            {
                allCount += t.TotalAICount;
            }
        }
        return allCount;
    }

    List<TargetBase> candidateList = new List<TargetBase>();
}
