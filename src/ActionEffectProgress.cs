/*
 * Shows a progress indicator when an agent arrives: a circle timer on Root filling over
 * ProgressTime, or, when global data marks this ID immediate, an instant particle effect on the
 * agent. UpdateTime reloads the time and the immediate flag one second after each enable and on
 * this ID's messages. It also keeps a sibling LinkGroupSelector's DelayTime equal to the time, or
 * zero for the instant effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[DefaultExecutionOrder(10)]
public class ActionEffectProgress : ActionBase
{
    public int ID;
    public float ProgressTime = 1f;
    public Vector3 InstanceOffset = new Vector3(0f, 8f, 0f);

    float scale = 0.5f;
    WaitForSeconds delaySeconds = new WaitForSeconds(1f);
    UIEffectCircleProgress effectCircleProgress;
    WorldEffectInstanceProgress effectInstanceProgress;
    LinkGroupSelector selector;
    bool hasSelector;
    /// <summary>
    /// Stays false until UpdateTime first runs, so an agent arriving in the first second after
    /// enabling gets the circle timer.
    /// </summary>
    bool isImmediately;

    void Start()
    {
        Init();
        link.RunAction += ReachAction;

        selector = GetComponent<LinkGroupSelector>();
        hasSelector = selector != null;

        // With an ID of zero or below, no messages or delayed reads happen, and the inspector's
        // ProgressTime is kept.
        if (ID > 0)
        {
            MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.UpdateProgressTime.ToString() + ID, UpdateTime, DelegeteType.SINGULAR);
            MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.DoseProgressImmediately.ToString() + ID, UpdateTime, DelegeteType.SINGULAR);

            // IDs 1 to 9 also listen with suffix 11, so one message with that suffix updates each
            // of them.
            if (ID < 10)
            {
                MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.UpdateProgressTime.ToString() + 11, UpdateTime, DelegeteType.SINGULAR);
                MelroNia.EZSingletonMono<EZMessageT>.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(TypeOfMessage.DoseProgressImmediately.ToString() + 11, UpdateTime, DelegeteType.SINGULAR);
            }
        }
    }

    void OnEnable()
    {
        if (ID > 0)
        {
            // Repeated here because OnEnable runs before Start on the first activation.
            selector = GetComponent<LinkGroupSelector>();
            hasSelector = selector != null;
            StartCoroutine(iUpdateTime());
        }
    }

    IEnumerator iUpdateTime()
    {
        yield return delaySeconds;
        UpdateTime("");
    }


    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
        if (isImmediately)
        {
            effectInstanceProgress = EffectsManager.Instance.ShowWorldParticleEffect(ai.transform, EffectEnum.InstanceProgress).GetComponent<WorldEffectInstanceProgress>();
            effectInstanceProgress.StartEffect(InstanceOffset, scale);
            effectInstanceProgress.StartTween();
            if (hasSelector)
            {
                selector.DelayTime = 0f;
            }
        }
        else
        {
            effectCircleProgress = EffectsManager.Instance.ShowWorldUIEffect(Root, EffectEnum.CircleProgress).GetComponent<UIEffectCircleProgress>();
            effectCircleProgress.StartProgress(ProgressTime);
        }
    }

    void UpdateTime(string param)
    {
        if (GlobalData.Instance.IsGuiding())
        {
            // During guidance, IDs 301 and 1 use a fixed one-second time instead of the stored
            // value.
            if (ID == 301 || ID == 1) //第一次引导，需要两倍移动时间缩短至一倍
            {
                ProgressTime = 1f;
            }
            else
            {
                ProgressTime = GlobalData.Instance.GetProgressTime(ID);
            }
        }
        else
        {
            ProgressTime = GlobalData.Instance.GetProgressTime(ID);
        }

        // Only the most recently shown circle is updated, and it stays null until the first
        // arrival.
        effectCircleProgress?.UpdateFillTime(ProgressTime);

        if (hasSelector)
        {
            selector.DelayTime = ProgressTime;
        }

        isImmediately = GlobalData.Instance.DoesProgressImmediately(ID);
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
    }
}
