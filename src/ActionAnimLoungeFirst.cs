/*
 * Hooks the link's next and run events in Start, so a leaving AI plays zou and an arriving AI
 * plays zuodaiji.
 */
using MelroNia;
using UnityEngine;


public class ActionAnimLoungeFirst : ActionBase
{
    void Start()
    {
        base.Init();
        link.NextAction += LeaveAction;
        link.RunAction += ReachAction;
    }

    protected override void LeaveAction(EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.zou);
    }
    protected override void ReachAction(EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.zuodaiji);
    }
}
