/*
 * A world effect that can also grow its scale by 0.5 over one second, with an overshooting ease.
 */
using UnityEngine;
using DG.Tweening;

public class WorldEffectInstanceProgress : WorldEffectBase
{
    public void StartTween()
    {
        _transform.DOScale(0.5f, 1.0f).SetRelative().SetEase(Ease.OutBack);
    }
}
