/*
 * Reward shown by a money or diamond burst; money is the same value as Money.
 */
public enum BoomAwardType
{
    Money,
    money = Money,
    Diamond,
}
