/*
 * Pooled effects; each name is a view under Prefabs/Effects/.
 */
public enum EffectEnum
{
    AngryNormal,
    MoneyBlast,
    MoneyText,
    InstanceProgress,
    CircleProgress,
}
