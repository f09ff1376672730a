/*
 * On arrival the agent switches to the daiji_02 animation and roomAnimDoor plays; on leaving the
 * agent switches to zou, and the door is not touched.
 */
using UnityEngine;

/// <summary>
/// 机器入口（决定人物机器就位后的门开启动作）
/// </summary>
public class ActionSecondaryEntrance : ActionBase
{

    public bool isCloseDoor = true;
    public RoomAnimBase roomAnimDoor ;
    // Start is called before the first frame update
    void Start()
    {
        Init();
        link.RunAction += ReachAction;
        link.NextAction += LeaveAction;
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    { 
        ai.PlayAnimation(AnimationEnum.zou);

    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.daiji_02);
        roomAnimDoor.Play();

    }

}
