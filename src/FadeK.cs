/*
 * Fades a CanvasGroup's alpha from its value at Awake to valueDes and back again. Each finished
 * fade is reported by incrementing AnimationManagerK's animDoneCount.
 */
using DG.Tweening;
using MelroNia;
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class FadeK : DoTweenKingBase<float>
{
	private void Awake()
	{
		this.canvasGroup = base.GetComponent<CanvasGroup>();
		if (this.canvasGroup == null)
		{
			Debug.Log(base.name + "没有canvasgroup组件，无法使用Fade动画");
		}
		else
		{
			// The alpha is captured only once, so later changes to it are not what Backward
			// restores.
			this.startValue = this.canvasGroup.alpha;
		}
	}

	public override void Foreward()
	{
		this.canvasGroup.DOFade(this.valueDes, this.duration).SetEase(this.forewardEaseType).OnComplete(delegate
		{
			EZSingletonMono<AnimationManagerK>.Instance.animDoneCount++;
		});
	}

	public override void Backward()
	{
		this.canvasGroup.DOFade(this.startValue, this.duration).SetEase(this.backwardEaseType).OnComplete(delegate
		{
			EZSingletonMono<AnimationManagerK>.Instance.animDoneCount++;
		});
	}

	private CanvasGroup canvasGroup;
}
