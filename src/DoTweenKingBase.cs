/*
 * Serves as a base for tweened UI effects that alternate between a forward tween to valueDes and a
 * backward tween to a startValue that the subclass sets.
 */
using DG.Tweening;
using UnityEngine;

public abstract class DoTweenKingBase<T> : MonoBehaviour
{
	[Header("空格键   播放动画")]
	public float duration = 0.3f;

	public Ease forewardEaseType = Ease.InCubic;

	public Ease backwardEaseType = Ease.OutCubic;

	public T valueDes;

	public AnimationTypeKing animaitonType;

	protected bool isForward = true;

	protected T startValue;

	public abstract void Foreward();

	public abstract void Backward();

	/// <summary>
	/// Each call toggles direction, so the first call plays Foreward and the next plays Backward.
	/// Every enabled instance toggles when Space is pressed.
	/// </summary>
	public void Show()
	{
		if (this.isForward)
		{
			this.isForward = false;
			this.Foreward();
		}
		else
		{
			this.isForward = true;
			this.Backward();
		}
	}

	private void Update()
	{
		if (Input.GetKeyDown(KeyCode.Space))
		{
			this.Show();
		}
	}
}
