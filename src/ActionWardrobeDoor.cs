/*
 * Plays roomAnimDoor when an agent arrives, and reverses it three seconds after the agent leaves.
 */
using UnityEngine;

/// <summary>
/// 控制后门的开门动作（决定人物到达指定点后门开启的动作）
/// </summary>
public class ActionWardrobeDoor : ActionBase
{
    public RoomAnimBase roomAnimDoor;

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

        // Cancelling first restarts the timer, so when agents leave in quick succession, the door
        // reverses three seconds after the last one.
        CancelInvoke("Refresh");
        Invoke("Refresh", 3);
        
    }
    public void Refresh()
    {
        roomAnimDoor.BackPlay();
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        roomAnimDoor.Play();
    }
}
