/*
 * Turns UIAnimation settings into absolute values and plays them as DOTween sequences on
 * RectTransforms. The GetAnimation* helpers add offsets for position and rotation and multiply
 * factors for scale and alpha; callers pass the results as from/to into Move, Rotate, Scale or
 * Fade. Each play goes through Play, which kills the running sequence for the same rect and
 * channel, then waits StartDelay, snaps to the from value and runs the tween. Position can default
 * to a rest position remembered per RectTransform the first time it is asked for.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

namespace King.UI.Animation
{
    /// <summary>
    /// 按 UIAnimation 的设置用 DOTween 播放 RectTransform 的移动、旋转、缩放、透明度动画和弹动。
    /// 每个物体每个通道同时只有一个动画：新的会先停掉旧的。
    /// </summary>
    public static class UIAnimator
    {
        /// <summary>
        /// 未设置起始位置：用该物体第一次播放动画时所在的位置
        /// </summary>
        public static readonly Vector3 DEFAULT_START_POSITION = new Vector3(-9999f, -9999f, -9999f);
        /// <summary>
        /// Plain defaults; unlike the position sentinel, nothing in this class compares against
        /// them.
        /// </summary>
        public static readonly Vector3 DEFAULT_START_ROTATION = Vector3.zero;
        public static readonly Vector3 DEFAULT_START_SCALE = Vector3.one;

        /// <summary>
        /// Static and only added to here, so entries outlive scene changes and each rect keeps the
        /// first position recorded for it.
        /// </summary>
        private static Dictionary<RectTransform, Vector3> restPositions = new Dictionary<RectTransform, Vector3>();

        private static Vector3 GetStartPosition(RectTransform rect, Vector3 startPosition)
        {
            // Any other value wins, e.g. passing rect.localPosition uses wherever the rect is now.
            if (startPosition != DEFAULT_START_POSITION)
            {
                return startPosition;
            }
            // First use records localPosition at that moment, even mid-tween; later calls return
            // that value though the rect has since moved.
            if (!restPositions.TryGetValue(rect, out Vector3 rest))
            {
                rest = rect.localPosition;
                restPositions[rect] = rest;
            }
            return rest;
        }

        public static Vector3 GetAnimationMoveFrom(RectTransform rect, UIAnimation data, Vector3 startPosition)
        {
            Vector3 start = GetStartPosition(rect, startPosition);
            // E.g. start (0,0,0) with MoveFrom (0,-200,0) gives (0,-200,0); with Move off, From
            // and To both return start.
            return data.Move ? start + data.MoveFrom : start;
        }

        public static Vector3 GetAnimationMoveTo(RectTransform rect, UIAnimation data, Vector3 startPosition)
        {
            Vector3 start = GetStartPosition(rect, startPosition);
            return data.Move ? start + data.MoveTo : start;
        }

        public static Vector3 GetAnimationRotateFrom(UIAnimation data, Vector3 startRotation)
        {
            // Euler angles add per component, e.g. (0,0,0) plus RotateFrom (0,0,90) gives
            // (0,0,90).
            return data.Rotate ? startRotation + data.RotateFrom : startRotation;
        }

        public static Vector3 GetAnimationRotateTo(UIAnimation data, Vector3 startRotation)
        {
            return data.Rotate ? startRotation + data.RotateTo : startRotation;
        }

        public static Vector3 GetAnimationScaleFrom(UIAnimation data, Vector3 startScale)
        {
            // Per-component product, e.g. start (2,2,1) times ScaleFrom (0.5,0.5,1) gives (1,1,1).
            return data.Scale ? Vector3.Scale(startScale, data.ScaleFrom) : startScale;
        }

        public static Vector3 GetAnimationScaleTo(UIAnimation data, Vector3 startScale)
        {
            return data.Scale ? Vector3.Scale(startScale, data.ScaleTo) : startScale;
        }

        public static float GetAnimationFadeFrom(UIAnimation data, float startAlpha)
        {
            // E.g. startAlpha 0.8 times FadeFrom 0 gives 0, and FadeTo 1 brings it back to 0.8.
            return data.Fade ? startAlpha * data.FadeFrom : startAlpha;
        }

        public static float GetAnimationFadeTo(UIAnimation data, float startAlpha)
        {
            return data.Fade ? startAlpha * data.FadeTo : startAlpha;
        }

        /// <summary>
        /// updateData：立即把物体设到起始值；否则等 StartDelay 结束才设
        /// </summary>
        public static void Move(RectTransform rect, UIAnimation data, Vector3 from, Vector3 to, bool updateData, UnityAction onComplete)
        {
            // When the channel is off nothing plays and onComplete is never called.
            if (data == null || !data.Enabled || !data.Move) return;
            Play(rect, AnimationAction.Move, data, () => rect.localPosition = from, rect.DOLocalMove(to, data.Duration).SetEase(data.Ease), updateData, onComplete);
        }

        public static void Rotate(RectTransform rect, UIAnimation data, Vector3 from, Vector3 to, bool updateData, UnityAction onComplete)
        {
            if (data == null || !data.Enabled || !data.Rotate) return;
            Play(rect, AnimationAction.Rotate, data, () => rect.localRotation = Quaternion.Euler(from), rect.DOLocalRotate(to, data.Duration).SetEase(data.Ease), updateData, onComplete);
        }

        public static void Scale(RectTransform rect, UIAnimation data, Vector3 from, Vector3 to, bool updateData, UnityAction onComplete)
        {
            if (data == null || !data.Enabled || !data.Scale) return;
            Play(rect, AnimationAction.Scale, data, () => rect.localScale = from, rect.DOScale(to, data.Duration).SetEase(data.Ease), updateData, onComplete);
        }

        public static void Fade(RectTransform rect, UIAnimation data, float from, float to, bool updateData, UnityAction onComplete)
        {
            if (data == null || !data.Enabled || !data.Fade) return;
            // Fading works through a CanvasGroup; one is added if missing and stays on the object
            // afterwards.
            CanvasGroup canvasGroup = rect.GetComponent<CanvasGroup>();
            if (canvasGroup == null)
            {
                canvasGroup = rect.gameObject.AddComponent<CanvasGroup>();
            }
            Play(rect, AnimationAction.Fade, data, () => canvasGroup.alpha = from, canvasGroup.DOFade(to, data.Duration).SetEase(data.Ease), updateData, onComplete);
        }

        /// <summary>
        /// 弹动：回到起始值，再向 PunchMove 方向来回弹几下；rect 为空（面板还没 Start）时不动
        /// </summary>
        public static void MovePunch(RectTransform rect, UIAnimation data, Vector3 startPosition, UnityAction onComplete)
        {
            if (rect == null || data == null || !data.Enabled) return;
            Vector3 start = GetStartPosition(rect, startPosition);
            // Punches check only Enabled, not the Move, Rotate or Scale flags, and always snap to
            // the start value at once as well as after the delay.
            Play(rect, AnimationAction.Move, data, () => rect.localPosition = start, rect.DOPunchPosition(data.PunchMove, data.Duration, data.Vibrato, data.Elasticity), true, onComplete);
        }

        public static void RotatePunch(RectTransform rect, UIAnimation data, Vector3 startRotation, UnityAction onComplete)
        {
            if (rect == null || data == null || !data.Enabled) return;
            Play(rect, AnimationAction.Rotate, data, () => rect.localRotation = Quaternion.Euler(startRotation), rect.DOPunchRotation(data.PunchRotate, data.Duration, data.Vibrato, data.Elasticity), true, onComplete);
        }

        public static void ScalePunch(RectTransform rect, UIAnimation data, Vector3 startScale, UnityAction onComplete)
        {
            if (rect == null || data == null || !data.Enabled) return;
            Play(rect, AnimationAction.Scale, data, () => rect.localScale = startScale, rect.DOPunchScale(data.PunchScale, data.Duration, data.Vibrato, data.Elasticity), true, onComplete);
        }

        private static void Play(RectTransform rect, AnimationAction action, UIAnimation data, TweenCallback setFrom, Tween tween, bool updateData, UnityAction onComplete)
        {
            // One tween per object and channel.
            var id = (rect, action);
            // The tuple compares by value, so a new call on the same rect and channel, a punch
            // included, kills the old sequence while other channels keep running; Kill does not
            // complete it, so its onComplete is not called.
            DOTween.Kill(id);
            if (updateData)
            {
                // Applying the from value now keeps the object from showing its old value during
                // StartDelay; the sequence applies it again after the delay either way.
                setFrom();
            }
            // The target lets DOTween calls that act by target, such as DOTween.Kill(rect), reach
            // the sequence as well.
            Sequence sequence = DOTween.Sequence().SetId(id).SetTarget(rect);
            sequence.AppendInterval(data.StartDelay);
            sequence.AppendCallback(setFrom);
            sequence.Append(tween);
            if (onComplete != null)
            {
                // Wrapped because UnityAction and TweenCallback are different delegate types.
                sequence.OnComplete(() => onComplete());
            }
        }
    }
}
