/*
 * Plain serializable settings that UIAnimator reads: each channel flag gates its tween, and
 * From/To values combine with the object's start value.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace King.UI.Animation
{
    /// <summary>
    /// 一段UI动画的设置：延迟、时长、缓动，移动/旋转/缩放/透明度四个通道（From/To 相对起始值），以及点击弹动的幅度
    /// </summary>
    [Serializable]
    public class UIAnimation
    {
        public bool Enabled = true;
        public float StartDelay;
        /// <summary>
        /// Seconds the tween runs after StartDelay; the punch tweens use it too.
        /// </summary>
        public float Duration = 0.3f;
        /// <summary>
        /// Applied to the four channel tweens only; the punch tweens in UIAnimator do not set it.
        /// </summary>
        public Ease Ease = Ease.OutBack;

        /// <summary>移动：相对起始位置的偏移</summary>
        public bool Move;
        public Vector3 MoveFrom;
        public Vector3 MoveTo;

        /// <summary>旋转：相对起始角度的欧拉角</summary>
        public bool Rotate;
        public Vector3 RotateFrom;
        public Vector3 RotateTo;

        /// <summary>缩放：起始缩放的倍数</summary>
        public bool Scale;
        public Vector3 ScaleFrom = Vector3.one;
        public Vector3 ScaleTo = Vector3.one;

        /// <summary>透明度：起始透明度的倍数</summary>
        public bool Fade;
        public float FadeFrom = 1f;
        public float FadeTo = 1f;

        /// <summary>弹动（Punch）</summary>
        public Vector3 PunchMove;
        public Vector3 PunchRotate;
        /// <summary>
        /// The default punch pushes x and y scale by 0.1 and leaves z alone.
        /// </summary>
        public Vector3 PunchScale = new Vector3(0.1f, 0.1f, 0f);
        public int Vibrato = 10;
        public float Elasticity = 1f;

        /// <summary>
        /// E.g. StartDelay 0.2 and Duration 0.3 give 0.5 seconds.
        /// </summary>
        public float TotalDuration { get { return StartDelay + Duration; } }
    }
}
