/*
 * Holds an AI on a waiting seat until the linked LinkGetOnNotify opens its boarding window,
 * checking IsReached every frame. It then sends the AI to GetOnTarget, frees this seat and
 * registers an order.
 */
using System.Collections;
using MelroNia;
using UnityEngine;

/// <summary>
/// 在讲座放置位置等待管理中心通知(LinkGetOnNotify)
/// 
/// 这个脚本是放在讲座AI等待座位上的关联脚本，需要关联讲座下车点位，和管理中心点位的脚本
/// </summary>
public class LinkGetOnWaiting : LinkBase
{
    /// <summary>
    /// 上车点位
    /// </summary>
    public TargetBase GetOnTarget;
    /// <summary>
    /// 管理中心点位
    /// </summary>
    public TargetBase WaitingTarget;

    LinkGetOnNotify linkGetOnNotify;

    void Start()
    {
        // Start runs after every Awake, so the notify component's Target is already set; this
        // points the notify target at this seat and gives the boarding point's LinkGetOnDestroy
        // its notify reference.
        linkGetOnNotify = WaitingTarget.gameObject.GetComponent<LinkGetOnNotify>();
        linkGetOnNotify.Target.LinkTarget = Target;
        GetOnTarget.gameObject.GetComponent<LinkGetOnDestroy>().linkGetOnNotify = linkGetOnNotify;
    }

    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        StartCoroutine(WaitingForGetOn(ai));
    }

    WaitForSeconds waitForSeconds = new WaitForSeconds(0.05f);
    IEnumerator WaitingForGetOn(EZAILerp ai)
    {
        while (true)
        {
            if (linkGetOnNotify.IsReached)
            {
                Next(ai);
                yield break;
            }
            yield return null;
        }
    }

    public override void Next(EZAILerp ai)
    {
        base.Next(ai);
        //让AI上车，上车点位 = GetOnTarget
        ai.CurTarget = GetOnTarget;
        ai.AIState = AIStateEnum.ToTarget;
        ai.MoveToPos(GetOnTarget.Position);
        Target.CallBackForGetOn(ai);
        //发出订单
        linkGetOnNotify.AddOrderCount();
    }
}
