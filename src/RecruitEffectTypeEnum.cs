/*
 * How a recruit works, cast from RecuitData.effectType (0: for a time).
 */
public enum RecruitEffectTypeEnum
{
    Time,
}
