/*
 * Kinds of recruit, cast from RecuitData.itemType, numbered from 0.
 */
public enum RecruitItemTypeEnum
{
    Enter,
    JiaGong,
    TmpWorker,
    Move,
    Sale,
    InstanceEnter,
    InstanceJiaGong,
}
