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

    private string name3;

    private void Start()
    {
        switch (type3)
        {
            case BtnSoundType.TYPE1:
                name3 = GlobalData.Instance.soundBtnOpen;
                break;
            case BtnSoundType.TYPE2:
                name3 = GlobalData.Instance.soundBtnInside;
                break;
            case BtnSoundType.TYPE3:
                name3 = GlobalData.Instance.soundBtnUpgrade;
                break;
            case BtnSoundType.TYPE4:
                break;
            default:
                name3 = GlobalData.Instance.soundBtnOpen;
                break;
        }

        btn = GetComponent<Button>();
        btn.onClick.AddListener(() =>
        {
            EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + name3);
        });

        btnLong = GetComponent<BtnLongTap>();
        if (btnLong != null)
        {
            btnLong.longTap.AddListener(() =>
            {
                if (btn.enabled)
                {
                    EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + name3);
                }
                else
                {
                    Debug.LogWarning("不可以点击声音了");
                }
            });
        }
    }
}
