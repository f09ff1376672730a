/*
 * Opens a popup canvas on click: it plays the open sound, passes the name of popupKey to
 * GlobalData and the popup canvas, and then has UIManagerK show typeCanvas.
 */
using System;
using TabToySpace;

public class BtnPopup : BtnSound
{
	public PopupEnum popupKey;

	protected override void ClickK()
	{
		// For touzizhe the camera first jumps to HelipPos, with NormalClick handed to OnCameraJump
		// as its callback instead of running directly.
		if (this.popupKey == PopupEnum.touzizhe)
		{
			this.Btn_CoinIcon_Click();
		}
		else
		{
			this.NormalClick();
		}
	}

	private void Btn_CoinIcon_Click()
	{
		CameraCtrlt.Instance.OnCameraJump(GlobalData.Instance.HelipPos.position, new Action(this.NormalClick), CameraCtrlt.FocusPos.HeliCop);
	}

	private void NormalClick()
	{
		MelroNia.EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + GlobalData.Instance.soundBtnOpen, 1f);
		if (base.canCtrlUICanvas)
		{
			GlobalData.Instance.SetPopupKey(this.popupKey.ToString());
			if (Canvas_popupUI.InstanceK != null)
			{
				Canvas_popupUI.InstanceK.InitInfo(this.popupKey.ToString());
			}
			MelroNia.EZSingletonMono<UIManagerK>.Instance.Show(this.typeCanvas);
		}
	}
}
