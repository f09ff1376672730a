/// <summary>
/// Subscribes to a machine's link events: an arriving character plays its operating animation, and
/// a leaving one walks again while the machine animation continues.
/// </summary>
[UnityEngine.DefaultExecutionOrder(1)]
public class ActionAnimMachine : ActionBase
{
    public UnityEngine.GameObject AnimMachine;
    private MachineBase machineBase;

    void Start()
    {
        Init();
        // Looked up once in Start, so AnimMachine must carry a MachineBase before LeaveAction
        // runs.
        machineBase = AnimMachine.GetComponent<MachineBase>();
        link.RunAction += ReachAction;
        link.NextAction += LeaveAction;
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.caozuo);
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        ai.PlayAnimation(AnimationEnum.zou);
        machineBase.ContinuePlay_M();
    }
}
