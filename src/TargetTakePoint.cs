using MelroNia;
using UnityEngine;

/// <summary>
/// 这是一个包含条件的目标点，当另一个目标点也满足某个状态时。an条件满足时执行一个动作，如果不满足动作，触发指定动作。
/// 它包括目标点，两者状态同时满足的才会执行
/// </summary>
public class TargetTakePoint : TargetPoint
{
    public TargetBase TargetTaken;

    /// <summary>
    /// 重写初始化
    /// </summary>
    protected override void Init()
    {
        LinkTarget = TargetTaken;
        LinkObject = GetComponent<LinkBase>();
    }

    /// <summary>
    /// AI走上后在下一个行动前执行这个
    /// </summary>
    /// <param name="ai"></param>
    public void SetEmptyTrue(EZAILerp ai)
    {
        LinkTarget.IsEmpty = true;
    }

    /// <summary>
    /// AI走上后在下一个行动前执行这个
    /// </summary>
    /// <param name="ai"></param>
    public void SetEmptyFalse(EZAILerp ai)
    {
        LinkTarget.IsEmpty = false;
    }
}
