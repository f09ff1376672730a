/*
 * Marks the target reached when an AI arrives and, unless a LinkGroupSelector sits on the same
 * object, starts a DelayTime timer. When the timer expires, the reach flag is cleared, NextAction
 * fires and Target.CallBack moves the AI onward.
 */
using MelroNia;
using System.Collections;

/// <summary>
/// 桌子位置，到时间后自动下一步
/// </summary>
public class LinkAutoGo : LinkBase
{
    bool hasSelector;
    protected void Awake()
    {
        base.Awake();
        hasSelector = (GetComponent<LinkGroupSelector>() != null);
    }

    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        if (!hasSelector)
        {
            Next(ai);
        }
    }

    public override void Next(EZAILerp ai)
    {
        StartCoroutine(OnTimeDown(ai));
    }

    //等待延迟时间
    IEnumerator OnTimeDown(EZAILerp ai)
    {
        yield return new UnityEngine.WaitForSeconds(DelayTime);
        base.Next(ai);
        Target.CallBack(ai);
    }
}
