/*
 * Receives transfers from LinkTransferStart and creates a replacement AI from its pool with the
 * source AI's SkinIndex. SpawnAI sets IsSpawning, which makes LinkTransferStart wait. A coroutine
 * then checks every DelayTime seconds until a next group is found. Afterwards IsSpawning is
 * cleared and the target is emptied, unless its group is a queue.
 */
using MelroNia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(AIPool))]
public class LinkTransferEnd : LinkBase
{
    [HideInInspector]
    public bool IsSpawning;
    AIPool aiPool;
    WaitForSeconds spawnWaitForSeconds;
    TargetGroupBase minGroup;
    TargetGroupBase selfGroup;
    /// <summary>
    /// Built on first use, because a field initializer cannot read the instance value DelayTime.
    /// </summary>
    WaitForSeconds SpawnWaitForSeconds
    {
        get
        {
            if (spawnWaitForSeconds == null)
            {
                spawnWaitForSeconds = new WaitForSeconds(DelayTime);
            }
            return spawnWaitForSeconds;
        }
    }
    TargetEnum linkTargetGroupEnum;

    TargetBase targetBase;
    LinkGroupMustPass linkGroupMustPass;
    bool isLinkArea;
    TargetAreaBase targetArea;
    bool hasAngryTarget;

    void Awake()
    {
        base.Awake();
        aiPool = GetComponent<AIPool>();
        targetBase = GetComponent<TargetBase>();
        linkGroupMustPass = transform.parent.GetComponent<LinkGroupMustPass>();
        isLinkArea = linkGroupMustPass.NextTargetGroupList[0] is TargetAreaBase;
        if (isLinkArea)
        {
            targetArea = linkGroupMustPass.NextTargetGroupList[0] as TargetAreaBase;
        }
        selfGroup = transform.parent.GetComponent<TargetGroupBase>();
        hasAngryTarget = this.selfGroup.AngryTarget != null;
    }

    public void SpawnAI(EZAILerp ai)
    {
        IsSpawning = true;
        StartCoroutine(_SpawnAI(ai));
    }

    IEnumerator _SpawnAI(EZAILerp ai)
    {
        do
        {
            yield return SpawnWaitForSeconds;
            GetNextTargetGroup();
        }
        while (!minGroup);
        EZAILerp newAI = aiPool.CreateOneWithTargetGroup(linkTargetGroupEnum, ai.SkinIndex);
        // A new AI that comes back in Waiting state is redirected to this group's angry target and
        // released.
        if (newAI.AIState == AIStateEnum.Waiting && hasAngryTarget)
        {
            newAI.TargetGroupList.Insert(newAI.curTargetGroupIndex, selfGroup.AngryTarget.TargetType);
            Target.CallBack(newAI);
        }
        IsSpawning = false;
        if (!targetBase.Group.IsQueue)
            targetBase.IsEmpty = true;
    }

    /// <summary>
    /// Picks the active next group with the lowest AI count per target divided by weight; ties in
    /// per-target load go to the higher weight. The 1f forces float division, so 3 AIs over 2
    /// targets at weight 1 (1.5) beats 4 over 2 (2.0). With no active group it falls back to the
    /// angry target; if neither exists, linkTargetGroupEnum keeps its old value.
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
                else if (item.TotalAICount * 1f / item.TargetListCount == minGroup.TotalAICount * 1f / minGroup.TargetListCount)
                {
                    if (item.Weight > minGroup.Weight)
                        minGroup = item;
                }
                else if ((item.TotalAICount * 1f / item.TargetListCount) / item.Weight < (minGroup.TotalAICount * 1f / minGroup.TargetListCount) / minGroup.Weight)
                    minGroup = item;
            }
        }
        if (!minGroup)
        {
            if (hasAngryTarget)
                minGroup = selfGroup.AngryTarget;
        }
        if (minGroup)
            linkTargetGroupEnum = minGroup.TargetType;
    }
}
