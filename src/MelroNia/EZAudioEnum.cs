namespace MelroNia
{
    /// <summary>
    /// 音频类型的枚举
    /// </summary>
    public enum EZAudioEnum
    {
        /// <summary>
        /// SOUND类型
        /// </summary>
        SOUND,

        /// <summary>
        /// MUSIC类型
        /// </summary>
        MUSIC
    }
}
