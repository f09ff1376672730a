/*
 * Batches AIs for a pickup. Run opens a boarding window by setting IsReached; waiting seats
 * (LinkGetOnWaiting) poll that flag to release their AIs, and each release is counted by
 * AddOrderCount. Each AI that reaches the boarding point reports through AIGetOn. Next runs once
 * LimitCount AIs have boarded, or half a second after LimitTime passes with the window still open;
 * it frees the target and moves the AI held from Run onward, directly or through a
 * LinkGroupSelector.
 */
using System.Collections;
using MelroNia;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// 讲座上场管理中心
/// </summary>
public class LinkGetOnNotify : LinkBase
{
    /// <summary>
    /// 等待同时上场的AI数量限制。到达此数量或到达时间，就通知目标行动
    /// </summary>
    public int LimitCount = 10;
    /// <summary>
    /// 等待时间限制。到达此时间或到达数量，就通知目标行动
    /// </summary>
    public float LimitTime = 5f;
    /// <summary>
    /// 通知目标是否已经到达限制
    /// </summary>
    [HideInInspector]
    public bool IsReached = false;
    /// <summary>
    /// 当前AI数量
    /// </summary>
    public int CurCount;

    /// <summary>
    /// 订单数量
    /// </summary>
    [HideInInspector]
    public int OrderCount;

    /// <summary>
    /// 等待下车的AI
    /// </summary>
    EZAILerp curAI;
    /// <summary>
    /// 一共等待了多少时间
    /// </summary>
    float addTime = 0f;

    LinkGroupSelector groupSelector;
    bool hasSelector;

    protected new void Awake()
    {
        base.Awake();
        groupSelector = GetComponent<LinkGroupSelector>();
        hasSelector = groupSelector != null;

        Target.ForceEmpty = true;
    }

    /// <summary>
    /// 如果还有关联的脚本继续调用
    /// </summary>
    /// <param name="ai"></param>
    public override void Run(EZAILerp ai)
    {
        // A null AI skips the base bookkeeping on Target but still opens the window and resets
        // both counters.
        if (ai)
            base.Run(ai);
        IsReached = true;
        CurCount = 0;
        OrderCount = 0;
        curAI = ai;
    }

    private void Update()
    {
        if (IsReached)//可以开始计时
        {
            addTime += Time.deltaTime;

            if (addTime >= LimitTime)//如果到达最大时间
            {
                // DelayNext clears IsReached before it yields, so the timer stops and only one
                // delayed Next is started.
                StartCoroutine(DelayNext());
            }
        }
    }

    WaitForSeconds waitForSeconds = new WaitForSeconds(0.5f);
    IEnumerator DelayNext()
    {
        IsReached = false;
        yield return waitForSeconds;
        Next(curAI);
    }

    /// <summary>
    /// 增加订单数量，到达限制后不允许通知目标行动
    /// </summary>
    public void AddOrderCount()
    {
        OrderCount++;
        // Once LimitCount orders are issued, the window closes: no further seats release and
        // addTime stops growing, so the batch then leaves only through AIGetOn. Example: with
        // LimitCount 10, the tenth order closes it.
        if (OrderCount >= LimitCount)
        {
            IsReached = false;
        }
    }

    /// <summary>
    /// 每个AI上车后执行这里
    /// </summary>
    public void AIGetOn()
    {
        CurCount++;
        if (CurCount >= LimitCount)
        {
            Next(curAI);
        }
    }

    public override void Next(EZAILerp ai)
    {
        if (ai)
            base.Next(ai);
        IsReached = false;
        if (curAI)
        {
            Target.IsEmpty = true;
            Target.IsConnectFull = false;

            if (!hasSelector)
            {
                curAI.MoveToNextTarget(false);
            }
            else
            {
                groupSelector.Next(ai);
            }
        }
        addTime = 0;
    }
}
