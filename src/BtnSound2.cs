/*
 * Picks a click sound once in Start from the type3 field. It plays that sound on each click of the
 * sibling Button and, when a BtnLongTap is also present, on each of its long presses.
 */
using Core;
using MelroNia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public enum BtnSoundType
{
    TYPE1 = 1,
    TYPE2 = 2,

    /// <summary>
    /// 升级成功的音效
    /// </summary>
    TYPE3 = 3, TYPE4 = 4
}


public class BtnSound2 : MonoBehaviour
{
    public BtnSoundType type3 = BtnSoundType.TYPE2;
    private Button btn;
    private BtnLongTap btnLong;

    private string soundName;

    private void Start()
    {
        // The sound name is resolved only here, so changing type3 after Start has no effect. TYPE4
        // leaves soundName null, which makes the played path just the sound directory prefix.
        switch (type3)
        {
            case BtnSoundType.TYPE1:
                soundName = GlobalData.Instance.soundBtnOpen;
                break;
            case BtnSoundType.TYPE2:
                soundName = GlobalData.Instance.soundBtnInside;
                break;
            case BtnSoundType.TYPE3:
                soundName = GlobalData.Instance.soundBtnUpgrade;
                break;
            case BtnSoundType.TYPE4:
                break;
            default:
                soundName = GlobalData.Instance.soundBtnOpen;
                break;
        }

        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + soundName);
        });

        btnLong = GetComponent<BtnLongTap>();
        if (btnLong != null)
        {
            btnLong.longTap.AddListener(() =>
            {
                // A long press plays the sound only while the Button component is enabled;
                // otherwise it logs a warning instead.
                if (btn.enabled)
                {
                    EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + soundName);
                }
                else
                {
                    Debug.LogWarning("不可以点击声音了");
                }
            });
        }
    }
}
