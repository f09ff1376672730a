/*
 * Moves an object from its local position at Awake to valueDes and back again. Each finished
 * move is reported by incrementing AnimationManagerK's animDoneCount, as FadeK does.
 */
using DG.Tweening;
using MelroNia;
using UnityEngine;

public class MoveK : DoTweenKingBase<Vector3>
{
	private void Awake()
	{
		this.startValue = base.transform.localPosition;
	}

	public override void Foreward()
	{
		base.transform.DOLocalMove(this.valueDes, this.duration).SetEase(this.forewardEaseType).OnComplete(delegate
		{
			EZSingletonMono<AnimationManagerK>.Instance.animDoneCount++;
		});
	}

	public override void Backward()
	{
		base.transform.DOLocalMove(this.startValue, this.duration).SetEase(this.backwardEaseType).OnComplete(delegate
		{
			EZSingletonMono<AnimationManagerK>.Instance.animDoneCount++;
		});
	}
}
