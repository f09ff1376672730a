/*
 * Serializable recruit effect record. A new one defaults to the Enter item type and the Time
 * effect, with zero effect value and zero cooldown.
 */
using System;

[Serializable]
public class RecruitDomain {
    public int idK;
    public RecruitItemTypeEnum itemType;
    public RecruitEffectTypeEnum effectType;
    public float effectVal;
    public int timeCD;
    public string pic;

    public RecruitDomain() {
        itemType = RecruitItemTypeEnum.Enter;
        effectType = RecruitEffectTypeEnum.Time;
        effectVal = 0.0f;
        timeCD = 0;
    }
}
