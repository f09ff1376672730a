/*
 * Keeps an arriving AI on the point for DelayTime seconds, counted in Update from the moment Run
 * records it, then marks the target empty and has it destroy that AI through
 * CallBackForDestroyFirstAI.
 */
using MelroNia;
using UnityEngine;

/// <summary>
/// 桌子位置，到时间后移除角色
/// </summary>
public class LinkDestroy : LinkBase
{
    EZAILerp curAI;
    float addTime = 0f;
    bool isReached = false;

    /// <summary>
    /// 如果还有关联的脚本继续调用
    /// </summary>
    /// <param name="ai"></param>
    public override void Run(EZAILerp ai)
    {
        base.Run(ai);
        isReached = true;
        curAI = ai;
    }

    private void Update()
    {
        if (isReached)
        {
            addTime += Time.deltaTime;

            if (addTime >= DelayTime)//如果到达延迟时间
            {
                // Clearing the timer and the flag stops Update until the next Run; only the last
                // AI handed to Run is tracked.
                addTime = 0;
                isReached = false;
                Target.IsEmpty = true;
                Target.CallBackForDestroyFirstAI(curAI);
            }
        }
    }
}
