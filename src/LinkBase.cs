using System;
using MelroNia;
using UnityEngine;

/// <summary>
/// 这是实际产生作用的脚本
/// 
/// 这是关联路点的基类。
/// 当角色与锚点重合时，锚点调用 Run()。
/// 当角色离开锚点时，锚点调用 Next()。
/// 1、动物机：调用Run时，同步动物到指定位置，延迟TimeScale时间后销毁动物：重写 Next()。
/// </summary>
public abstract class LinkBase : MonoBehaviour
{
    public float DelayTime = 1f;
    /// <summary>
    /// 下一个行动与此次行动的时间间隔的缩放
    /// </summary>
    [HideInInspector]
    public float TimeScale = 1;
    public TargetBase Target { get; set; }
    public Action<EZAILerp> RunAction;
    public Action<EZAILerp> NextAction;
    public Action QueueNumChangeAction;

    /// <summary>
    /// 是否是Queue组
    /// </summary>
    protected bool isQueue;

    protected void Awake()
    {
        Target = GetComponent<TargetBase>();
        if (Target && Target.LinkObject == null)
        {
            Target.LinkObject = this;
        }
        isQueue = GetComponent<TargetBase>() is TargetQueue;
    }

    /// <summary>
    /// 队列人数变化时通知
    /// </summary>
    public virtual void QueueNumChanged()
    {
        if (QueueNumChangeAction != null)
            QueueNumChangeAction();
    }

    /// <summary>
    /// 开始执行相关联的脚本。
    /// 
    /// 动物机：匹配动物到指定位置
    /// </summary>
    /// <param name="ai"></param>
    public virtual void Run(EZAILerp ai)
    {
        Target.IsReach = true;
        RunAction?.Invoke(ai);
    }

    /// <summary>
    /// 继续执行相关联的脚本。
    /// 
    /// 动物机：销毁动物
    /// </summary>
    /// <param name="ai"></param>
    public virtual void Next(EZAILerp ai)
    {
        Target.IsReach = false;
        NextAction?.Invoke(ai);
    }
}
