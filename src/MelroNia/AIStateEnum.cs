namespace MelroNia
{
    public enum AIStateEnum
    {
        /// <summary>
        /// 正在等待
        /// </summary>
        Waiting,

        /// <summary>
        /// 正在寻路中
        /// </summary>
        ToTarget,

        /// <summary>
        /// 正在导航真正的终点路上
        /// </summary>
        ToRealPos,

        /// <summary>
        /// 正在导航到下一个目标点
        /// </summary>
        ToNextPos,

        /// <summary>
        /// 空状态
        /// </summary>
        None
    }
}
