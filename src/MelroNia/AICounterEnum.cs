namespace MelroNia
{
    /// <summary>
    /// AI计数类型,根据这个区分计数
    /// </summary>
    public enum AICounterEnum
    {
        /// <summary>
        /// 在停车场中的AI
        /// </summary>
        CarPark,

        /// <summary>
        /// 在加油参加的AI
        /// </summary>
        JiaYou
    }
}
