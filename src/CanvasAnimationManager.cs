/*
 * Collects the child move, fade and KingPanelAnim components on Awake and makes the fading ones
 * invisible. Show tells AnimationManagerK how many animations to wait for and then starts every
 * move and fade. ShowK and HideK drive the KingPanelAnim children on their own.
 */
using UnityEngine;
using MelroNia;

/// <summary>
/// 窗口动画管理器
/// </summary>
public class CanvasAnimationManager : MonoBehaviour
{
	MoveK[] moveArr;
	FadeK[] fadeArr;
	KingPanelAnim[] animKingArr;
	void Awake()
	{
		//拿到需要播放入场动画的对象
		moveArr = this.GetComponentsInChildren<MoveK>();
		fadeArr = this.GetComponentsInChildren<FadeK>();
		animKingArr = GetComponentsInChildren<KingPanelAnim>();

		//让需要淡入的对象先透明
		foreach (var item in fadeArr)
		{
			item.GetComponent<CanvasGroup>().alpha = 0;
		}
	}
    /// <summary>
    /// 底部滑出窗口
    /// </summary>
    public void Show()
	{
		EZSingletonMono<AnimationManagerK>.Instance.canAnim = false;
		// KingPanelAnim children are not in this total, so only moves and fades are waited on.
		EZSingletonMono<AnimationManagerK>.Instance.allAnimCount = moveArr.Length + fadeArr.Length;

		//所有需要移动展示的
		foreach (var item in moveArr)
		{
			item.Show();
		}

		//所有需要淡入展示的
		foreach (var item in fadeArr)
		{
			item.Show();
		}
	}

	public void ShowK()
	{
		foreach (var item in animKingArr)
		{
			item.StartShow();
		}
	}
	public void HideK()
	{
		foreach (var item in animKingArr)
		{
			item.StartHide();
		}
	}

}
