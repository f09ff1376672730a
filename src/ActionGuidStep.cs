/*
 * Reports GuidStep and the agent's transform to GuidCtrl when an agent reaches and/or leaves this
 * point, as set by ReachTrigger and LeaveTrigger. Both checks require guidance to be active, and
 * otherwise do nothing.
 */
using UnityEngine;

public class ActionGuidStep : ActionBase
{
    public GuidStepDesEnum GuidStep;
    public bool ReachTrigger;
    public bool LeaveTrigger;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        if (ReachTrigger)
        {
            link.RunAction += ReachAction;
        }
        if (LeaveTrigger)
        {
            link.NextAction += LeaveAction;
        }
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        // With both flags set, the same step is reported twice per visit.
        if(MelroNia.EZSingletonMono<GuidCtrl>.Instance.isGuiding)
            MelroNia.EZSingletonMono<GuidCtrl>.Instance.SetGuidStepDes(GuidStep, ai.transform);
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        if (MelroNia.EZSingletonMono<GuidCtrl>.Instance.isGuiding)
            MelroNia.EZSingletonMono<GuidCtrl>.Instance.SetGuidStepDes(GuidStep, ai.transform);
    }
}
