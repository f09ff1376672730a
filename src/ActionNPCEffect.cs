/*
 * When an agent leaves, calls NPCEffectController on the MachineBase of NPCEffect_, while reaching
 * does nothing; NPCEffect_ must be assigned, since Start reads it directly.
 */
using UnityEngine;
using Spine.Unity;

public class ActionNPCEffect : ActionBase
{
    public GameObject NPCEffect_;
    private MachineBase machineBase_;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        machineBase_ = NPCEffect_.GetComponent<MachineBase>();
        link.RunAction += ReachAction;
        link.NextAction += LeaveAction;

    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        
        machineBase_.NPCEffectController();
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
    }
}
