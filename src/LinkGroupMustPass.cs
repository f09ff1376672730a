using MelroNia;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动物机路线属性设置
/// 
/// 途径组中间环节属性设置
/// 1、指定下个行程
/// 2、对话类型
/// </summary>
public class LinkGroupMustPass : MonoBehaviour
{
    /// <summary>
    /// 依赖下个TargetGroup。1、判断TotalAICount时会将数量加上去
    /// </summary>
    public bool DependOnNext;
    public List<TargetGroupBase> NextTargetGroupList = new List<TargetGroupBase>();

    /// <summary>
    /// 当播放此对话时，如果国旗满足该组下的一个targetgroup则播放。该group替换MustPassPhaseGroup对应的group（LinkGroupDialog）
    /// </summary>
    public TargetGroupBase SecondAngryTarget;
    public MustPassPhaseEnum MustPassPhase=MustPassPhaseEnum.Middle;
}
