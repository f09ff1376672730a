namespace MelroNia
{
    /// <summary>
    /// 路点触发枚举类型
    /// </summary>
    public enum PathTriggerEnum
    {
        /// <summary>
        /// 到达
        /// </summary>
        Reach,

        /// <summary>
        /// 时间到
        /// </summary>
        TimeDown
    }
}
