namespace MelroNia
{
    /// <summary>
    /// 白嫖的类型
    /// </summary>
    public enum FreeMoneyEnum
    {
        /// <summary>
        /// 自动售货机
        /// </summary>
        Vending,

        /// <summary>
        /// 快递
        /// </summary>
        Express
    }
}
