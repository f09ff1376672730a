using UnityEngine;

/// <summary>
/// 收银机的NPC动画表现
/// </summary>
public class ActionAnimLoungeThird : ActionBase
{
    // Start is called before the first frame update
    void Start()
    {
        Init();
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
