/*
 * Holds an arriving AI at this target and then sends it on to a chosen next group. Run goes
 * straight to RunReal unless the animation machine found in StartDelay has AI processing off. In
 * that case a coroutine polls every 0.1 s until processing turns on or WaitingTime runs out.
 * RunReal stops the AI and starts the timer in Update, which calls Next after DelayTime to release
 * it through Target.CallBack. Both paths insert the group picked by GetNextTargetGroupNormal as
 * the AI's next target.
 */
using MelroNia;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LinkGroupSelector : LinkBase
{
    [Tooltip("勾选：AI到达时自动调整朝向（Z+轴）")]
    public bool FormatRotation;
    /// <summary>
    /// Converted to 0.1 s ticks in Awake, so 2.5 gives 25. The default -1 gives -10, which the
    /// countdown never brings to zero, so the wait lasts until the machine enables AI processing.
    /// </summary>
    public float WaitingTime = -1f;
    [Tooltip("无路可去时，是否原地等待。勾选：原地等待；不勾选，去往生气点")]
    public bool WaitWhileNoToGo;
    int waitingCount;
    WaitForSeconds _waitForSeconds = new WaitForSeconds(0.1f);
    float addTime;
    bool isReached;
    [System.NonSerialized]
    public EZAILerp curAI;
    LinkGroupMustPass linkGroupMustPass;
    TargetGroupBase selfGroup;
    TargetGroupBase minGroup;
    bool hasLinkGetOnNotify;
    bool hasLinkSpawnAI;
    bool hasAngryTarget;
    MachineBase machineBase;
    bool hasMachineBase;
    TargetBase targetBase;
    TargetGroupBase targetGroupBase;
    TargetQueue targetQueue;
    TargetPoint targetPoint;

    protected void Awake()
    {
        Target = GetComponent<TargetBase>();
        if (Target && !Target.LinkSelector)
            Target.LinkSelector = this;
        isQueue = GetComponent<TargetBase>() is TargetQueue;
        selfGroup = transform.parent.GetComponent<TargetGroupBase>();
        linkGroupMustPass = transform.parent.GetComponent<LinkGroupMustPass>();
        hasLinkGetOnNotify = transform.GetComponent<LinkGetOnNotify>() != null;
        hasLinkSpawnAI = transform.GetComponent<LinkSpawnAI>() != null;
        hasAngryTarget = this.selfGroup.AngryTarget != null;
        targetBase = GetComponent<TargetBase>();
        targetGroupBase = linkGroupMustPass.transform.GetComponent<TargetGroupBase>();
        targetQueue = GetComponent<TargetQueue>();
        targetPoint = GetComponent<TargetPoint>();
        waitingCount = (int)(WaitingTime * 10f);
    }

    void Start()
    {
        // Until StartDelay runs, hasMachineBase stays false and Run calls RunReal directly.
        Invoke("StartDelay", 0.1f);
    }

    void StartDelay()
    {
        var anim = this.GetComponent<ActionAnimMachine>();
        if (anim)
        {
            machineBase = anim.AnimMachine.GetComponent<MachineBase>();
            hasMachineBase = machineBase != null;
        }
        else
            hasMachineBase = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The release timer is skipped here; LinkSpawnAI calls Next on this selector itself.
        if (hasLinkGetOnNotify || hasLinkSpawnAI)
            return;
        if (isReached)
        {
            // Time is scaled by TimeScale, and addTime resets before Next so the next AI starts
            // from zero.
            addTime += Time.deltaTime * TimeScale;
            if (addTime > DelayTime)
            {
                addTime = 0;
                Next(curAI);
            }
        }
    }

    public override void QueueNumChanged()
    {
        base.QueueNumChanged();
    }

    public override void Run(EZAILerp ai)
    {
        if (hasMachineBase)
        {
            if (machineBase.EnableAIProcess)
            {
                RunReal(ai);
            }
            else
            {
                StartCoroutine(WaitForMachineProcess(ai));
            }
        }
        else
        {
            RunReal(ai);
        }
    }

    IEnumerator WaitForMachineProcess(EZAILerp ai)
    {
        do
        {
            yield return _waitForSeconds;
            if (waitingCount > 0)
                waitingCount--;
            // On timeout the AI is counted as reaching this group, or its parent area, and gets a
            // next group. It is then released without base.Run and without the reached timer.
            if (waitingCount == 0)
            {
                waitingCount = (int)(WaitingTime * 10f);
                ai.AddReachCount(Target.Group.IsParentArea ? Target.Group.Area.TargetType : Target.Group.TargetType);
                curAI = ai;
                var nextGroup = GetNextTargetGroupNormal();
                if (nextGroup)
                    curAI.TargetGroupList.Insert(curAI.curTargetGroupIndex, nextGroup.TargetType);
                curAI.canMove = true;
                if (hasAngryTarget && !WaitWhileNoToGo)
                    Target.CallBack(curAI, WaitingAngryAction);
                else
                    Target.CallBack(curAI);
                yield break;
            }
        } while (!machineBase.EnableAIProcess);

        waitingCount = (int)(WaitingTime * 10f);
        RunReal(ai);
    }

    void RunReal(EZAILerp ai)
    {
        curAI = ai;
        base.Run(ai);
        isReached = true;
        var nextGroup = GetNextTargetGroupNormal();
        // Inserting at curTargetGroupIndex makes the chosen group the AI's immediate next target.
        if (nextGroup)
            curAI.TargetGroupList.Insert(curAI.curTargetGroupIndex, nextGroup.TargetType);
        curAI.canMove = false;
        if (selfGroup.TargetType == TargetEnum.Lounge1Exit
            || selfGroup.TargetType == TargetEnum.Lounge2Exit
            || selfGroup.TargetType == TargetEnum.Lounge3Exit
            || selfGroup.TargetType == TargetEnum.Fitnessroom1Exit
            || selfGroup.TargetType == TargetEnum.Fitnessroom2Exit)
        {
            // Adds a Factory reach when leaving these exits; once that count is positive,
            // GetNextTargetGroupNormal picks a Factory group first.
            ai.AddReachCount(TargetEnum.Factory);
        }
        if (FormatRotation)
        {
            ai.StopCarAnimation();
            StartCoroutine(IFormatRotation());
        }
    }

    //1frame后AI角度和组父物体角度对齐
    IEnumerator IFormatRotation()
    {
        yield return null;
        curAI.transform.rotation = transform.rotation;
    }

    public override void Next(EZAILerp ai)
    {
        curAI.canMove = true;
        base.Next(ai);
        isReached = false;
        if (hasAngryTarget && !WaitWhileNoToGo)
            Target.CallBack(curAI, WaitingAngryAction);
        else
            Target.CallBack(curAI);
    }

    /// <summary>
    /// Sends curAI to an angry group: the must-pass group's second angry target if the AI chose it
    /// and one exists, otherwise this group's. Queue groups reset QueueIndex first; other groups
    /// show the angry face only if the AI is still in ToTarget after the callback.
    /// </summary>
    public void WaitingAngryAction()
    {
        TargetEnum nextTargetEnum;
        if (curAI.chooseSecondAngry && linkGroupMustPass.SecondAngryTarget)
        {
            nextTargetEnum = linkGroupMustPass.SecondAngryTarget.TargetType;
        }
        else
        {
            nextTargetEnum = selfGroup.AngryTarget.TargetType;
        }
        curAI.TargetGroupList.Insert(curAI.curTargetGroupIndex, nextTargetEnum);
        if (Target.Group.IsQueue)
        {
            curAI.QueueIndex = 0;
        }
        Target.CallBack(curAI);
        if (!Target.Group.IsQueue && curAI.AIState == AIStateEnum.ToTarget)
        {
            Target.AngryFace(curAI);
        }
    }

    /// <summary>
    /// A Factory group wins outright once the AI has a Factory reach. Otherwise, among active
    /// groups that are areas or hold targets, a candidate replaces the pick in three cases: the
    /// pick is full or blocked by a full connection; AI counts tie and the candidate weighs more;
    /// or its AI count over weight is lower. For example, 4 AIs at weight 2 beats 6 at weight 2.
    /// Returns null when no group qualifies.
    /// </summary>
    protected TargetGroupBase GetNextTargetGroupNormal()
    {
        minGroup = null;
        foreach (var item in linkGroupMustPass.NextTargetGroupList)
        {
            if (item.TargetType == TargetEnum.Factory && curAI.GetReachCount(TargetEnum.Factory) > 0)
            {
                minGroup = item;
                return minGroup;
            }
        }
        foreach (var item in linkGroupMustPass.NextTargetGroupList)
        {
            if (item.gameObject.activeSelf)
            {
                if (item.IsArea || item.TargetList.Count > 0)
                {
                    if (!minGroup)
                        minGroup = item;
                    else if (minGroup.IsFull || (minGroup.IsDependOnConnectFull && minGroup.linkGroupMustPass.MustPassPhase == MustPassPhaseEnum.SelfConnectIsFull))
                        minGroup = item;
                    else if (item.TotalAICount == minGroup.TotalAICount)
                    {
                        if (item.Weight > minGroup.Weight)
                            minGroup = item;
                    }
                    else if (item.TotalAICount / item.Weight < minGroup.TotalAICount / minGroup.Weight)
                        minGroup = item;
                }
            }
        }
        return minGroup;
    }
}
