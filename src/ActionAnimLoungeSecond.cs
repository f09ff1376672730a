using UnityEngine;

/// <summary>
/// 玩具店的主人NPC动画表现
/// </summary>
public class ActionAnimLoungeSecond : ActionBase
{
    // Start is called before the first frame update
    void Start()
    {
        Init();

        //NPC到达指定点位后，播放某个动画
        link.NextAction += LeaveAction;
        link.RunAction += ReachAction;
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.zou);
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.daiji_01);
    }
}
