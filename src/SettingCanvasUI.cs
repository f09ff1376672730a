/*
 * Runs the settings panel, which has a music toggle and an effects toggle. Start reads both flags
 * from the saved music settings and applies them. Each click flips a flag and applies it again,
 * and applying writes the flag back to the save. Closing disables the close button's raycasts
 * while the panel hides, and EnableK turns them back on the next time the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using MelroNia;
using UnityEngine.Events;
using DG.Tweening;

public class SettingCanvasUI : UIBaseK, EnableDisableK
{
    public static SettingCanvasUI Instance;
    [HideInInspector]
    public bool fxOn = true;
    private bool musicOn = true;

    public Image btnImgFxOff;
    public Image btnImgMusicOff;
    public Button btnFx;
    public Button btnMusic;
    public Button btnClose;


    private Image imgBtnClose;

    private void Awake()
    {
        Instance = this;
    }

    public override void Start()
    {
        // Must run first so the base class caches the Root child.
        base.Start();
        imgBtnClose = btnClose.GetComponent<Image>();

        btnFx.onClick.AddListener(Btn_FX_Click);
        btnMusic.onClick.AddListener(Btn_Music_Click);
        btnClose.onClick.AddListener(Btn_Close_Click);

        fxOn = GlobalData.Instance.saveDomain.music.fxOn;
        musicOn = GlobalData.Instance.saveDomain.music.musicOn;

        SetMusic();
        SetFX();

    }

    private void Btn_Close_Click()
    {
        // Blocks further clicks on the close button during the 0.4-second hide.
        imgBtnClose.raycastTarget = false;
        UIManagerK.Instance.Hide(CanvasTypeK.SETTING, true, 0.4f);
    }

    #region 设置音乐

    private void Btn_Music_Click()
    {
        SwitchMusic();
    }

    private void SwitchMusic()
    {
        musicOn = !musicOn;

        SetMusic();
    }

    private void SetMusic()
    {
        if (musicOn)
        {
            // The background music is started, then all paused music tracks are resumed.
            GlobalData.Instance.PlayBgm();

            EZAudio.ResumeAllMusics();
        }
        else
        {
            EZAudio.PauseAllMusics();

        }
        // The "off" overlay is shown whenever the setting is off.
        btnImgMusicOff.gameObject.SetActive(!musicOn);
        GlobalData.Instance.saveDomain.music.musicOn = musicOn;
    }

    #endregion 设置音乐


    #region 设置特效

    private void Btn_FX_Click()
    {
        SwitchFX();
    }

    private void SwitchFX()
    {
        fxOn = !fxOn;

        SetFX();
    }

    private void SetFX()
    {
        btnImgFxOff.gameObject.SetActive(!fxOn);
        GlobalData.Instance.saveDomain.music.fxOn = fxOn;
    }

    #endregion 设置特效

    public void EnableK()
    {
        // EnableK can run before Start has cached the image, so the null check avoids using it
        // early.
        if (imgBtnClose != null)
        {
            imgBtnClose.raycastTarget = true;
        }
    }

    public void DisableK()
    {

    }

}
