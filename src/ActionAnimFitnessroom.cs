/*
 * Starts AnimBaseF and an idle pose when a visitor reaches the spot; on leaving, it sets the
 * visitor walking and calls AnimBaseF.Continue.
 */
using MelroNia;
using UnityEngine;

public class ActionAnimFitnessroom : ActionBase
{
    // 声明某房间动画类
    public RoomAnimBase AnimBaseF;

    void Start()
    {
        Init();
        
        link.NextAction += LeaveAction;
        link.RunAction += ReachAction;
    }

    protected override void LeaveAction(EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.zou);

        AnimBaseF.Continue();
    }

    protected override void ReachAction(EZAILerp ai)
    {
        AnimBaseF.Play();
        ai.PlayAnimation(AnimationEnum.daiji_02);
    }
}
