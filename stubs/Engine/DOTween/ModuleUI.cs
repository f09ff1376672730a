// Stands in for DOTween's UI module (DOTweenModuleUI: CanvasGroup.DOFade) and DOTween Pro's TextMesh Pro
// shortcut (ShortcutExtensionsTMPText: DOText).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.Make(target, () => target.alpha, x => target.alpha = x, endValue, duration, FloatPlug.I);
    }

    public static class ShortcutExtensionsTMPText
    {
        /// <summary>
        /// scrambleChars is ignored here; DOTween uses it as the character set for
        /// ScrambleMode.Custom.
        /// </summary>
        public static TweenerCore<string, string, StringOptions> DOText(this TMP_Text target, string endValue, float duration,
            bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
            => DOTween.Make(target, () => target.text, x => target.text = x, endValue, duration, StringPlug.I,
                new StringOptions { richTextEnabled = richTextEnabled, scrambleMode = scrambleMode });
    }
}
