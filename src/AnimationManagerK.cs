/*
 * Singleton that waits for a counted batch of animations to finish, then turns animation back on,
 * hides a pending object and opens a queued canvas.
 */
using UnityEngine;
using MelroNia;

/// <summary>
/// 动画管理系统
/// </summary>
public class AnimationManagerK : EZSingletonMono<AnimationManagerK>
{
	public CanvasTypeK type1;
	public GameObject needHideObj;
	public int allAnimCount;
	public int animDoneCount;
	public bool canAnim = true;
	// Use this for initialization
	void Start()
	{
		allAnimCount = 0;
		animDoneCount = 0;
	}

	// Update is called once per frame
	void Update()
	{
		// The non-zero check stops this from firing before any animation has reported done.
		if (animDoneCount >= allAnimCount && animDoneCount != 0)
		{
			animDoneCount = 0;
			canAnim = true;
			if (needHideObj != null)
			{
				needHideObj.SetActive(false);
				needHideObj = null;
			}

			// Version means that no canvas is queued, so resetting to it makes the queued canvas
			// open only once.
			if (type1 != CanvasTypeK.Version) {
				MelroNia.EZSingletonMono<UIManagerK>.Instance.Show(type1);
				type1 = CanvasTypeK.Version;
			}
}
	}
}
