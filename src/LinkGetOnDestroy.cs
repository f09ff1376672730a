using MelroNia;
using UnityEngine;

/// <summary>
/// 讲座位置，上场后消失
/// </summary>
public class LinkGetOnDestroy : LinkBase
{
    /// <summary>
    /// 讲座等待的管理中心
    /// </summary>
    [HideInInspector]
    public LinkGetOnNotify linkGetOnNotify;

    /// <summary>
    /// 如果还有关联的脚本继续调用
    /// </summary>
    /// <param name="ai"></param>
    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        linkGetOnNotify.AIGetOn();
        Target.IsEmpty = true;
        ai.DestroySelf();
    }
}
