/*
 * Plays the button-open sound on every click of the Button on this GameObject. When
 * canCtrlUICanvas is set, it also hides or shows the canvas typeCanvas, depending on isBack.
 */
using MelroNia;
using UnityEngine;
using UnityEngine.UI;

public class BtnSound : MonoBehaviour
{
    /// <summary>
    /// false click 弹出panel， true 关闭panel
    /// </summary>
    public bool isBack;
    public bool canCtrlUICanvas = true;
    public CanvasTypeK typeCanvas;
    private Button btn;

    private void Awake()
    {
        btn = GetComponent<Button>();
        // Needs a Button on the same GameObject when Awake runs. ClickK is virtual, so subclasses
        // can replace what a click does.
        btn.onClick.AddListener(ClickK);
    }

    protected virtual void ClickK()
    {
        EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + GlobalData.Instance.soundBtnOpen);

        if (canCtrlUICanvas)
        {
            if (isBack)
            {
                EZSingletonMono<UIManagerK>.Instance.Hide(typeCanvas, true, 0.4f);
            }
            else
            {
                EZSingletonMono<UIManagerK>.Instance.Show(typeCanvas);
            }
        }
    }
}
