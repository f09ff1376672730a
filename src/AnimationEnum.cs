/*
 * Animator states of the visitors (the names are the state names).
 */
public enum AnimationEnum
{
    zou,
    daiji_01,
    daiji_02,
    daiji_03,
    daiji_04,
    daiji_05,
    zuodaiji,
    caozuo,
    PAO_01,
}
