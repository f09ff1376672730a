/*
 * Frees the target, multiplies the arriving AI's speed by SpeedScale, and releases it immediately.
 */
using UnityEngine;

public class LinkSpeedChange : LinkBase
{
    public float SpeedScale = 1f;

    public override void Run(MelroNia.EZAILerp ai)
    {
        base.Run(ai);
        Target.IsEmpty = true;
        ai.speed *= SpeedScale;
        Target.CallBack(ai);
    }
}
