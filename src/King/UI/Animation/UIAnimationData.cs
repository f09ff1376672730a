using System;

namespace King.UI.Animation
{
    /// <summary>
    /// 检视面板里挂的动画资料；面板和按钮只声明它，动画用的是 UIAnimation
    /// </summary>
    [Serializable]
    public class UIAnimationData
    {
    }
}
