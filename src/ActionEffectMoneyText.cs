/*
 * Shows a floating money text that follows Root when an agent reaches or leaves this point, as
 * chosen by TriggerTime.
 */
using UnityEngine;

// 金币文字的动画表现
public class ActionEffectMoneyText : ActionBase
{
    public TriggerTimeEnum TriggerTime;
    /// <summary>
    /// Not serialized, so the inspector cannot set it; it starts as "100" and, being public, can be
    /// changed by other code before the event fires.
    /// </summary>
    [System.NonSerialized]
    public string MoneyString = "100";
    UIEffectMoneyText effectMoneyText;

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
        ShowMoneyText(MoneyString);
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
        ShowMoneyText(MoneyString);
    }

    private void ShowMoneyText(string money)
    {
        effectMoneyText = EffectsManager.Instance.ShowWorldUIEffect(Root, EffectEnum.MoneyText).GetComponent<UIEffectMoneyText>();
        // The plus sign is added here, so MoneyString holds the bare amount: "100" shows as
        // "+100".
        effectMoneyText.StartMoneyText("+" + money);
    }
}
