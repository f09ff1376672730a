/*
 * A queue point that holds up to LimitCount AIs in fixed slots laid out in a line. An arriving AI
 * (ToTarget) is enqueued and walks to its slot, or is sent to an angry target when every seat is
 * taken; an AI settling in slot 0 runs the LinkObject and LinkSelector. When the head is released
 * by CallBack, destruction, boarding or a manual call, it is dequeued and NotifyAIQueueCallBack
 * has each remaining AI step one slot forward. OrderCount tracks AIs sent here but not yet
 * arrived, and together with the queue length it decides IsFull.
 */
using MelroNia;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 排队目标点
/// </summary>
public class TargetQueue : TargetBase
{
    WaitForSeconds waitForSecondsQueue = new WaitForSeconds(2f);
    WaitForSeconds waitForAngryTarget = new WaitForSeconds(1f);
    WaitForSeconds waitForSeconds = new WaitForSeconds(1f);
    ActionAnimMachine animMachine;
    MachineBase machineBase;
    bool hasAnimMachine;

    public int MaxQueuePosCount = 11;

    /// <summary>
    /// 当前AI数量到达限制，停止指派任务给 TargetGroup
    /// </summary>
    public int LimitCount = 5;
    [HideInInspector]
    public int OrderCount = 0;
    /// <summary>
    /// AI队列
    /// </summary>
    [HideInInspector]
    public Queue<EZAILerp> AIQueue = new Queue<EZAILerp>();

    /// <summary>
    /// 队列的方向
    /// </summary>
    [System.NonSerialized]
    public TargetDirectionEnum QueueDirection = TargetDirectionEnum.ZP;
    /// <summary>
    /// 队列之间的间隔
    /// </summary>
    public float QueueInterval = 2f;
    protected List<Vector3> AIQueuePosList = new List<Vector3>();

    [HideInInspector]
    public LinkGetOnNotify LinkGetOn;

    ActionAICounter aiCounter;
    bool hasAICounter;

    /// <summary>
    /// Example: LimitCount 5 with an occupied machine and no ExtraWeight gives 10. The machine term
    /// stays 0 until InitDelay has run, one second after Init.
    /// </summary>
    public override float Weight => LimitCount + GetMachineOccupiedWeight() + ExtraWeight;

    [HideInInspector]
    public override bool IsFull => TotalAICount >= LimitCount;

    public override int TotalAICount => AIQueue.Count + OrderCount;

    protected bool HasEmptyQueueSeat => AIQueue.Count < LimitCount;

    protected void Awake()
    {
        base.Awake();
        InitAIQueuePosList();

        //查找讲座
        var getOnWaiting = GetComponent<LinkGetOnWaiting>();
        if (getOnWaiting)
        {
            // A LinkGetOnWaiting on this object means the queue feeds a pickup; the
            // LinkGetOnNotify on its waiting target is kept in LinkGetOn.
            LinkGetOn = getOnWaiting.WaitingTarget.GetComponent<LinkGetOnNotify>();
        }

        aiCounter = GetComponent<ActionAICounter>();
        hasAICounter = aiCounter != null;
    }

    void UpdateAICounter()
    {
        if (hasAICounter)
        {
            aiCounter.UpdateCount(true, AIQueue.Count);
        }
    }

    public override Vector3 GetQueuePosByIndex(int index)
    {
        // Index 0 is the head slot; valid indices run up to MaxQueuePosCount - 1, and the list
        // indexer throws beyond that.
        return AIQueuePosList[index];
    }

    public override void AddOrderCount()
    {
        OrderCount++;
    }

    public override void SubOrderCount()
    {
        OrderCount--;
    }

    IEnumerator NotifyAIQueueCallBackDelay()
    {
        yield return null;
        NotifyAIQueueCallBack();
    }

    int GetMachineOccupiedWeight()
    {
        if (hasAnimMachine)
        {
            if (machineBase != null)
            {
                if (machineBase.MachineIsOccupied == "已占用")
                    return 5;
                else
                    return 0;
            }
            else
            {
                return 0;
            }
        }
        else
            return 0;
    }

    protected override void Init()
    {
        // The lookup of the animation machine is deferred by one second, so
        // GetMachineOccupiedWeight returns 0 until then.
        Invoke("InitDelay", 1f);
    }
    void InitDelay()
    {
        animMachine = GetComponent<ActionAnimMachine>();
        hasAnimMachine = animMachine != null;
        if (hasAnimMachine)
        {
            machineBase = animMachine.AnimMachine.GetComponent<MachineBase>();
        }
    }

    public override void OnReached(EZAILerp ai)
    {
        if (ai.AIState == AIStateEnum.ToTarget)//如果是刚移动过来的
        {
            ai.SetAnimationState(true);
            //如果是空的，进来直接排第一位
            if (HasEmptyQueueSeat)
            {
                // The newcomer takes the slot after the last queued AI, so its QueueIndex equals
                // its position in AIQueue when it enters.
                ai.QueueIndex = AIQueue.Count;
                AIQueue.Enqueue(ai);
                UpdateAICounter();
                LinkSelector?.QueueNumChanged();

                ai.MoveToPos(GetQueuePosByIndex(ai.QueueIndex));
                // ToRealPos marks the walk to the slot; the next OnReached for this AI takes the
                // ToRealPos branch below.
                ai.AIState = AIStateEnum.ToRealPos;
            }
            else//进来发现队列已满
            {
                //根据等待名单选择是否愤怒离开
                if (Group.AngryTarget)
                {
                    // When the group has an AngryTarget, it replaces the AI's angry list with that
                    // single group.
                    ai.AngryTargetGroupList.Clear();
                    ai.AngryTargetGroupList.Add(Group.AngryTarget.TargetType);
                }
                ai.MoveToAngryTarget();
                // MoveToAngryTarget sets AIState: ToTarget means the AI found somewhere to go, and
                // Waiting means it retries every second through WaitForAngryTarget.
                if (ai.AIState == AIStateEnum.ToTarget)
                {
                    AngryFace(ai);
                }
                else if (ai.AIState == AIStateEnum.Waiting)
                {
                    StartCoroutine(WaitForAngryTarget(ai));
                }
            }

            //数据归类
            SubOrderCount();
        }
        else if (ai.AIState == AIStateEnum.ToRealPos)//是从外面走进来，走到了第一个位置
        {
            ai.SetAnimationState(false);//转为idle
            ai.PlayAnimationDaiji();
            ai.AIState = AIStateEnum.Waiting;//转为等待

            // Only the head triggers the linked scripts; the other AIs just wait in their slots.
            if (ai.QueueIndex == 0)
            {
                LinkObject?.Run(ai);
                LinkSelector?.Run(ai);
            }
        }
        else if (ai.AIState == AIStateEnum.ToNextPos)//队列下一个位置
        {
            ai.SetAnimationState(false);//转为idle
            ai.PlayAnimationDaiji();
            ai.AIState = AIStateEnum.Waiting;//转为等待

            if (ai.QueueIndex == 0)//如果是第一个位置
            {
                LinkObject?.Run(ai);//展示
                LinkSelector?.Run(ai);//展示
            }
        }
    }

    IEnumerator LinkRunDelay(EZAILerp ai)
    {
        yield return waitForSecondsQueue;
        ai.AIState = AIStateEnum.Waiting;

        if (ai.QueueIndex == 0)
        {
            LinkObject?.Run(ai);//展示
            LinkSelector?.Run(ai);//展示
        }
    }

    IEnumerator WaitForAngryTarget(EZAILerp ai)
    {
        do
        {
            yield return waitForAngryTarget;
            ai.MoveToNextTarget(false);
        } while (ai.AIState != AIStateEnum.ToTarget);
    }

    public override void AngryFace(EZAILerp ai)
    {
        if (AngryAction != null)
            AngryAction(ai);
    }

    protected override void NotifyAIQueueCallBack()
    {
        try
        {
            // Each AI gets ToNextPos, so its arrival at the new slot is handled as a step forward
            // in OnReached.
            foreach (var q in AIQueue)
            {
                q.AIState = AIStateEnum.ToNextPos;
                CallBack(q);
            }
        }
        catch (Exception e)
        {
            // If a head CallBack dequeues while this loop runs, the Queue enumerator throws on its
            // next step; the exception is logged and the whole notification is rerun one frame
            // later by NotifyAIQueueCallBackDelay.
            Debug.Log(e);
            StartCoroutine(NotifyAIQueueCallBackDelay());
            return;
        }
    }

    /// <summary>
    /// 队列第一个，先检查下一个路点是否是空的
    /// 不是第一个，向前移动
    /// </summary>
    /// <param name="ai"></param>
    public override void CallBack(EZAILerp ai, Action waitingAction = null)
    {
        if (ai.QueueIndex == 0)
        {
            // The head leaves only when MoveToNextTarget yields ToTarget; it is then dequeued and
            // the rest are told to advance.
            ai.MoveToNextTarget(false);
            if (ai.AIState == AIStateEnum.ToTarget)//是空的时才可以接近
            {
                ai.SetAnimationState(true);
                AIQueue.Dequeue();
                UpdateAICounter();
                LinkSelector?.QueueNumChanged();
                NotifyAIQueueCallBack();
            }
            else if (ai.AIState == AIStateEnum.Waiting)//不是空的，就原地等待
            {
                ai.SetAnimationState(false);
                // With no waitingAction the head retries every second; otherwise retrying is the
                // caller's job.
                if (waitingAction == null)
                    StartCoroutine(WaitingForEmptyTarget(ai));
                else
                    waitingAction();
            }
        }
        else//如果不是第一个，则继续往前移动
        {
            try
            {
                // Moves the AI toward the slot one index lower; QueueIndex is decremented only
                // when MoveToPos returns false.
                if (!ai.MoveToPos(AIQueuePosList[ai.QueueIndex - 1]))
                    ai.QueueIndex--;
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        // An empty queue marks the point free for new assignments.
        if (AIQueue.Count == 0)
        {
            IsEmpty = true;
            IsConnectFull = false;
        }
    }

    /// <summary>
    /// 手动叫号
    /// </summary>
    public void ManualCallBackToTarget()
    {
        // Dequeues the head without checking where it goes; Queue.Dequeue throws when the queue is
        // empty.
        AIQueue.Dequeue();
        UpdateAICounter();
        LinkSelector?.QueueNumChanged();
        NotifyAIQueueCallBack();
    }


    public override void CallBackForDestroyFirstAI(EZAILerp ai)
    {
        // A head AI is destroyed and removed; any other AI only steps forward, and a failure there
        // is logged and rethrown.
        if (ai.QueueIndex == 0)
        {
            ai.DestroySelf();
            AIQueue.Dequeue();
            UpdateAICounter();
            LinkSelector?.QueueNumChanged();
            NotifyAIQueueCallBack();
        }
        else
        {
            try
            {
                if (!ai.MoveToPos(AIQueuePosList[ai.QueueIndex - 1]))
                    ai.QueueIndex--;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                throw;
            }

        }

        if (AIQueue.Count == 0)
        {
            IsEmpty = true;
            IsConnectFull = false;
        }
    }

    public override void CallBackForGetOn(EZAILerp ai)
    {
        // Dequeues the head whichever AI is passed in.
        AIQueue.Dequeue();
        UpdateAICounter();
        LinkSelector?.QueueNumChanged();
        NotifyAIQueueCallBack();
    }

    /// <summary>
    /// 等待直到第一个位置为空
    /// </summary>
    /// <param name="ai"></param>
    /// <returns></returns>
    IEnumerator WaitingForEmptyTarget(EZAILerp ai)
    {
        do
        {
            yield return waitForSeconds;
            ai.MoveToNextTarget(false);
        } while (ai.AIState != AIStateEnum.ToTarget);

        // Once the head finally gets a target, it is dequeued and the remaining AIs advance.
        AIQueue.Dequeue();
        UpdateAICounter();
        NotifyAIQueueCallBack();
    }

    /// <summary>
    /// 新建一个列表，这个列表记录排队位置，每个下标与AIQueue对应
    /// </summary>
    private void InitAIQueuePosList()
    {
        // Slots start at Position and extend QueueInterval apart along the chosen direction; after
        // Reverse, index 0 is the far end. Example: MaxQueuePosCount 11, interval 2 and ZP put
        // slot 0 twenty units forward of Position and slot 10 at Position.
        AIQueuePosList.Add(Position);
        direction = Vector3.zero;

        //根据排队的方向，确定间隔距离的方向
        switch (QueueDirection)
        {
            case TargetDirectionEnum.XP:
                direction = transform.right;
                break;
            case TargetDirectionEnum.XN:
                direction = -transform.right;
                break;
            case TargetDirectionEnum.ZP:
                direction = transform.forward;
                break;
            case TargetDirectionEnum.ZN:
                direction = -transform.forward;
                break;
            default:
                break;
        }

        for (int i = 1; i < MaxQueuePosCount; i++)
        {
            AIQueuePosList.Add(AIQueuePosList[i - 1] + direction * QueueInterval);
        }
        AIQueuePosList.Reverse();
    }

    Vector3 direction = Vector3.zero;
    private void OnDrawGizmos()
    {
        switch (QueueDirection)
        {
            case TargetDirectionEnum.XP:
                direction = transform.right;
                break;
            case TargetDirectionEnum.XN:
                direction = -transform.right;
                break;
            case TargetDirectionEnum.ZP:
                direction = transform.forward;
                break;
            case TargetDirectionEnum.ZN:
                direction = -transform.forward;
                break;
            default:
                break;
        }

        Gizmos.color = Color.magenta;
        // Draws the queue line in the editor from the object's position over MaxQueuePosCount
        // intervals.
        Gizmos.DrawLine(transform.position, transform.position + direction * QueueInterval * MaxQueuePosCount);
    }
}
