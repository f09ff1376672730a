/*
 * Plays a pooled money-blast particle effect at Root when an agent reaches or leaves this point,
 * as chosen by TriggerTime; any other TriggerTime value subscribes nothing, so no blast plays.
 */
using UnityEngine;

// 金币爆炸的动画表现
public class ActionEffectMoneyBlast : ActionBase
{
    public TriggerTimeEnum TriggerTime;
    WorldEffectMoneyBlast effectMoneyBlast;

    // Start is called before the first frame update
    void Start()
    {
        Init();
        switch (TriggerTime)
        {
            case TriggerTimeEnum.Reach:
                link.RunAction += ReachAction;
                break;
            case TriggerTimeEnum.Leave:
                link.NextAction += LeaveAction;
                break;
            default:
                break;
        }
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        ShowMoneyBlast();
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        ShowMoneyBlast();
    }

    private void ShowMoneyBlast()
    {
        // The effect is placed at Root's position without parenting, and the agent passed in is
        // not used.
        effectMoneyBlast = EffectsManager.Instance.ShowWorldParticleEffect(Root, EffectEnum.MoneyBlast).GetComponent<WorldEffectMoneyBlast>();
        effectMoneyBlast.StartEffect();
    }
}
