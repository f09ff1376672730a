/*
 * Guide arrow places (TalkData.arrowPos).
 */
public enum ArrowPosEnum
{
    JIQI,
    GENGYISHI,
    PARKLOT,
    ZHAKOU,
}
