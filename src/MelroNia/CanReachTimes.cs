/*
 * Serializable pair of a target group or area name and an int count, usable in Unity-serialized
 * fields.
 */
namespace MelroNia
{
    [System.Serializable]
    public struct CanReachTimes
    {
        public string TargetGroupOrArea;
        public int Count;
    }
}
