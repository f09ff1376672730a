/*
 * Opens the assigned PoleRotate each time an agent leaves this point; the reach handler does
 * nothing.
 */
using UnityEngine;

public class ActionPole : ActionBase
{
    public PoleRotate PoleRotate;
    // Start is called before the first frame update
    void Start()
    {
        Init();
        link.RunAction += ReachAction;
        link.NextAction += LeaveAction;
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        PoleRotate.Open();
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
    }

}
