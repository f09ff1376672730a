/*
 * On arrival, frees this target and picks the least loaded next group. It then asks that group's
 * next target, a LinkTransferEnd, to spawn a replacement AI, and hands the arriving AI to
 * Target.CallBackForDestroyFirstAI. If no target is available or that end is already spawning, a
 * coroutine retries every second.
 */
using MelroNia;
using System.Collections;
using UnityEngine;

public class LinkTransferStart : LinkBase
{
    WaitForSeconds waitForSeconds = new WaitForSeconds(1f);
    LinkGroupMustPass linkGroupMustPass;
    TargetGroupBase minGroup;
    bool isLinkArea;
    TargetAreaBase targetArea;
    LinkTransferEnd curTransferEnd;
    TargetBase endTarget;

    void Start()
    {
        linkGroupMustPass = transform.parent.GetComponent<LinkGroupMustPass>();
        isLinkArea = linkGroupMustPass.NextTargetGroupList[0] is TargetAreaBase;
        if (isLinkArea)
        {
            targetArea = linkGroupMustPass.NextTargetGroupList[0] as TargetAreaBase;
        }
    }

    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        Target.IsEmpty = true;
        GetNextTargetGroup();
        endTarget = minGroup ? minGroup.GetNextTarget() : null;
        if (endTarget)
        {
            // Targets in the next groups must carry LinkTransferEnd, since the GetComponent result
            // is used without a check.
            curTransferEnd = endTarget.GetComponent<LinkTransferEnd>();
            if (!curTransferEnd.IsSpawning)
            {
                curTransferEnd.SpawnAI(ai);
                Target.CallBackForDestroyFirstAI(ai);
            }
            else
            {
                StartCoroutine(WaitingForEmptyTarget(ai));
            }
        }
        else
        {
            StartCoroutine(WaitingForEmptyTarget(ai));
        }
    }

    IEnumerator WaitingForEmptyTarget(EZAILerp ai)
    {
        do
        {
            yield return waitForSeconds;
            // The group choice is kept between retries and recomputed only when none was found;
            // only the target within it is asked for again.
            if (!minGroup)
                GetNextTargetGroup();
            endTarget = minGroup ? minGroup.GetNextTarget() : null;
        }
        while (!endTarget || endTarget.GetComponent<LinkTransferEnd>().IsSpawning);

        curTransferEnd = endTarget.GetComponent<LinkTransferEnd>();
        curTransferEnd.SpawnAI(ai);
        Target.CallBackForDestroyFirstAI(ai);
    }

    /// <summary>
    /// The lowest AI count per target wins, ignoring weight; the earlier active group keeps ties
    /// because only a strictly lower load replaces it.
    /// </summary>
    protected void GetNextTargetGroup()
    {
        minGroup = null;
        foreach (var item in linkGroupMustPass.NextTargetGroupList)
        {
            if (item.gameObject.activeSelf)
            {
                if (!minGroup)
                    minGroup = item;
                else if (item.TotalAICount * 1f / item.TargetListCount < minGroup.TotalAICount * 1f / minGroup.TargetListCount)
                    minGroup = item;
            }
        }
    }
}
