/*
 * Drives the reward-ad panel. Each successful watch, or each click while
 * GlobalData.DEBUGEnoughMoney is set, lights one of three progress dots, adds an hour of stored ad
 * time capped at six hours, and sets GlobalData.canADdouble. The third dot also grants
 * ConfigManager.ad3timeAddDiaNum diamonds and clears the dots three seconds later. Every frame,
 * Update redraws the time slider and text from the saved allHaveTimeAD and decides whether the
 * watch button can be clicked. Awake registers the panel as the static Instance, and ad results
 * arrive through IRewardAdCallBack.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using Core.Utilities;
using MelroNia;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Canvas_ADUi : MonoBehaviour, IRewardAdCallBack, EnableDisableK
{
    public static Canvas_ADUi Instance;
    public Button btnAD;
    public TextMeshProUGUI txtTimeSlider;
    public Slider slider;

    public List<Image> dotsList;
    /// <summary>
    /// -1 means no dot is lit. Values 0 to 2 index dotsList, so the list needs at least three
    /// entries.
    /// </summary>
    private int dotIndex = -1;
    public Button btnClose;

    private float timer;
    /// <summary>
    /// Seconds of ad time, loaded from the save in Start and written back after each reward, capped
    /// at 21600 (six hours).
    /// </summary>
    private int allSecTime;
    private string danwei;
    private int minTime;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        timer = 0;

        danwei = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(LocalEnum.ADtxtSliderNum);
        allSecTime = GlobalData.Instance.saveDomain.allHaveTimeAD;
        SetRightTimeFormat();

        btnAD.onClick.AddListener(Btn_WatchAD_Click);
        btnClose.onClick.AddListener(Btn_Close_Click);
        HideDots();
    }

    private void Btn_Close_Click()
    {
        // The close button stays disabled until EnableK runs, so it reacts only once per time the
        // panel is enabled.
        btnClose.enabled = false;
        EZSingletonMono<UIManagerK>.Instance.Hide(CanvasTypeK.Canavs_AD, true, 0.4f);
    }

    private void Btn_WatchAD_Click()
    {
        if (GlobalData.DEBUGEnoughMoney)
        {
            this.dotIndex++;
            // The clamp keeps later rewards on dot 2 instead of indexing past the three dots.
            if (this.dotIndex >= 2)
            {
                this.dotIndex = 2;
            }
            dotsList[this.dotIndex].gameObject.SetActive(true);
            if (this.dotIndex == 2)
            {
                EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Diamond);
                GlobalData.Instance.AddDiamond(ConfigManager.ad3timeAddDiaNum);
                Invoke("HideDots", 3f);
                btnAD.enabled = false;
            }

            // Example: 19800 s (5.5 h) plus 3600 gives 23400, which the cap cuts back to 21600.
            allSecTime += 1 * 60 * 60;
            if (allSecTime >= 6 * 3600)
            {
                allSecTime = 6 * 3600;
            }
            GlobalData.Instance.canADdouble = true;
            SetRightTimeFormat();
            GlobalData.Instance.saveDomain.allHaveTimeAD = allSecTime;
        }
        else
        {
            AdManager.instance.ShowRewardAd(this);
        }
    }

    // Update is called once per frame
    private void Update()
    {
        SetRightTimeFormat();
        CheckADCanWatch();
    }

    private void CheckADCanWatch()
    {
        // This runs every frame, so it overrides btnAD.enabled writes made elsewhere. The button
        // is live only while an ad is loaded and fewer than three dots are lit, which lasts until
        // HideDots resets dotIndex to -1.
        if (AdManager.instance.isRewardLoaded && this.dotIndex < 2)
        {
            btnAD.enabled = true;
            btnAD.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
        }
        else
        {
            btnAD.enabled = false;
            btnAD.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
        }

        // Debug mode forces the button live whatever the ad state.
        if (GlobalData.DEBUGEnoughMoney)
        {
            btnAD.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
            btnAD.enabled = true;
        }
    }

    private void SetRightTimeFormat()
    {
        var allTime = GlobalData.Instance.saveDomain.allHaveTimeAD;
        // Integer minutes divided by 360 (six hours): 5400 s gives 90 minutes and a slider value
        // of 0.25.
        minTime = allTime / 60;
        slider.value = (minTime / 360.0f);
        txtTimeSlider.text = EZNumber.GetTimeFormat(allTime);
    }

    #region IRewardAdCallBack Interface         

    public void WatchSuccess(int plf)
    {
        this.dotIndex++;
        if (this.dotIndex >= 2)
        {
            this.dotIndex = 2;
        }
        dotsList[this.dotIndex].gameObject.SetActive(true);
        if (this.dotIndex == 2)
        {
            EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Diamond);
            GlobalData.Instance.AddDiamond(ConfigManager.ad3timeAddDiaNum);
            Invoke("HideDots", 3f);
            btnAD.enabled = false;
        }

        allSecTime += 1 * 60 * 60;
        if (allSecTime >= 6 * 3600)
        {
            allSecTime = 6 * 3600;
        }
        GlobalData.Instance.canADdouble = true;
        SetRightTimeFormat();
        GlobalData.Instance.saveDomain.allHaveTimeAD = allSecTime;

        EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.DoublePanel, plf, 1, 0, "", 1);
    }

    public void WatchFailed(int opt, int errorCode, int plf)
    {
        // A failure is only reported; the dots and stored time stay unchanged.
        EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.DoublePanel, plf, opt, errorCode, "", 1);
    }
    #endregion

    #region 隐藏点

    private void HideDots()
    {
        btnAD.enabled = true;

        this.dotIndex = -1;
        foreach (var item in dotsList)
        {
            item.gameObject.SetActive(false);
        }
    }

    #endregion

    #region 用于角色的启用和禁用

    public void EnableK()
    {
        btnClose.enabled = true;
    }

    public void DisableK()
    {
    }

    #endregion
}
