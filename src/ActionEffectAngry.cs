/*
 * Shows a pooled anger particle effect on an agent whenever the sibling TargetBase raises
 * AngryAction; the reach and leave handlers are empty and never subscribed.
 */
using UnityEngine;

// 表现人群愤怒特效
public class ActionEffectAngry : ActionBase
{
    public EffectEnum AngryType = EffectEnum.AngryNormal;
    public Vector3 offset = new Vector3(0f, 8f, 0f);
    WorldEffectAngry effectAngry;
    MelroNia.TargetBase target;

    void Start() {
        Init();
        target = GetComponent<MelroNia.TargetBase>();
        target.AngryAction += Angry;
    }

    void Angry(MelroNia.EZAILerp ai) {
        // Passing true parents the effect to the agent, so it moves with it.
        effectAngry = EffectsManager.Instance.ShowWorldParticleEffect(ai.transform, AngryType, true).GetComponent<WorldEffectAngry>();
        effectAngry.StartEffect(offset, 1f);
    }

    protected override void ReachAction(MelroNia.EZAILerp ai)
    {
    }

    protected override void LeaveAction(MelroNia.EZAILerp ai)
    {
    }
}
