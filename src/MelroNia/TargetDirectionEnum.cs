/*
 * Four direction values, XP through ZN, numbered 0 to 3 in declaration order.
 */
namespace MelroNia
{
    public enum TargetDirectionEnum
    {
        XP,
        XN,
        ZP,
        ZN,
    }
}
