/*
 * Resets an arriving AI's rotation direction and releases it at once, unless a LinkGroupSelector
 * on the object handles the release.
 */
using UnityEngine;

public class LinkRotateEnable : LinkBase
{
    bool hasSelector;

    protected void Awake()
    {
        base.Awake();
        hasSelector = GetComponent<LinkGroupSelector>() != null;
    }

    public override void Run(MelroNia.EZAILerp ai)
    {
        base.Run(ai);
        ai.ResetRotateDirection();
        if (!hasSelector)
            Target.CallBack(ai);
    }
}
