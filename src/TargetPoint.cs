/*
 * A single-occupant route point: it is full whenever it is not empty and reports at most one AI.
 * On arrival it runs its LinkObject, LinkSelector and OnReachedAction. CallBack asks the AI for
 * its next target and frees the point only once the AI is heading there; otherwise it retries
 * every second or defers to a caller-supplied waitingAction. The destroy and get-on callbacks free
 * the point at once.
 */
using MelroNia;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 桌子的路点
/// </summary>
public class TargetPoint : TargetBase
{
    private WaitForSeconds waitForSeconds = new WaitForSeconds(1f);

    /// <summary>
    /// 当AI到达路点时执行动作
    /// </summary>
    public Action<EZAILerp> OnReachedAction;

    public override int TotalAICount
    {
        get
        {
            if (IsEmpty == false)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    public override float Weight => 1 + ExtraWeight;

    [HideInInspector]
    public override bool IsFull => !IsEmpty;

    protected override void Init()
    {
    }

    public override void OnReached(EZAILerp ai)
    {
        LinkObject?.Run(ai);
        LinkSelector?.Run(ai);
        if (OnReachedAction != null)
            OnReachedAction(ai);
    }

    /// <summary>
    /// 到达路点前，检查下一个路点是否是空的
    /// </summary>
    /// <param name="ai"></param>
    /// <param name="waitingAction">重写回调中的等待时间</param>
    public override void CallBack(EZAILerp ai, Action waitingAction = null)
    {
        IsBinded = false;
        // MoveToNextTarget sets AIState: ToTarget means the next point took the AI, and any other
        // state leaves the AI standing here.
        ai.MoveToNextTarget(false);
        if (ai.AIState == AIStateEnum.ToTarget)//是空的时才可以接近
        {
            ai.SetAnimationState(true);
            IsEmpty = true;
            IsConnectFull = false;
            Group.IsConnectFull = false;
        }
        else//不是空的，就原地等待
        {
            // When a waitingAction is given, the point stays occupied and retrying is left to the
            // caller.
            if (waitingAction == null)
            {
                ai.SetAnimationState(false);
                StartCoroutine(WaitingForEmptyTarget(ai));
            }
            else
            {
                waitingAction();
            }
        }
    }

    public override void CallBackForDestroyFirstAI(EZAILerp ai)
    {
        IsEmpty = true;
        IsConnectFull = false;
        Group.IsConnectFull = false;
        IsBinded = false;
        ai.DestroySelf();
    }

    public override void CallBackForGetOn(EZAILerp ai)
    {
        IsEmpty = true;
        IsConnectFull = false;
        Group.IsConnectFull = false;
        IsBinded = false;
    }

    /// <summary>
    /// 等待下一个路点为空
    /// </summary>
    /// <param name="ai"></param>
    /// <returns></returns>
    private IEnumerator WaitingForEmptyTarget(EZAILerp ai)
    {
        // Checks once per second; the point and its group are marked free only after the AI
        // finally gets the ToTarget state.
        do
        {
            yield return waitForSeconds;
            ai.MoveToNextTarget(false);
        } while (ai.AIState != AIStateEnum.ToTarget);

        ai.SetAnimationState(true);
        IsEmpty = true;
        IsConnectFull = false;
        Group.IsConnectFull = false;
    }

    public override void AngryFace(EZAILerp ai)
    {
        if (AngryAction != null)
            AngryAction(ai);
    }
}
