/*
 * Shows a one-off reward offer described by a PopupData record, chosen from the key GlobalData
 * supplies at Start. The record's typeMoney selects coin display and payout for 1 and diamonds for
 * any other value. UpdateUI fills the texts and also caches awardCoin, which the coin payout later
 * reads, so InitInfo must run before the ad button is pressed. Declining, closing and both
 * successful claim paths end in Btn_No_Click, which hides the matching home-screen ad entry for
 * IDs 3 and 1 and then hides this canvas. With DEBUGEnoughMoney set, the ad is skipped and the
 * reward is paid at once.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using Core.Utilities;
using System.Numerics;
using TabToySpace;
using MelroNia;

public class Canvas_popupUI : MonoBehaviour, IRewardAdCallBack,EnableDisableK
{
    public static Canvas_popupUI InstanceK;
    public TextMeshProUGUI txtTitle;
    public TextMeshProUGUI txtDes;
    public TextMeshProUGUI txtmoney;
    public Image imgIconCoin;
    public Image imgIconDia;
    public Image imgtxtCoin;
    public Image imgtxtDia;
    public Button btnNo;
    public Button btnAD;
    public Button btnCLose;
    /// <summary>
    /// Set by InitInfo; UpdateUI only logs when no record is found for the key.
    /// </summary>
    PopupData dataC;
    Image imgBtnClose;
    /// <summary>
    /// Cached by UpdateUI for coin popups only; the diamond amount is recomputed from dataC at
    /// payout time.
    /// </summary>
    BigInteger awardCoin;
    private void Awake()
    {
        InstanceK = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        imgBtnClose = btnCLose.GetComponent<Image>();
        btnAD.onClick.AddListener(Btn_AD_Click);
        btnNo.onClick.AddListener(Btn_No_Click);
        btnCLose.onClick.AddListener(Btn_No_Click);
        InitInfo(GlobalData.Instance.GetPopupKey());
    }

    /// <summary>
    /// Public so a caller can switch to another popup after Start; it reloads the record and
    /// redraws everything.
    /// </summary>
    public void InitInfo(string popupKey)
    {
        dataC = ConfigManager.Instance.GetPopupData(popupKey);
        UpdateUI();
    }

    void Btn_No_Click()
    {
        // Stops repeated taps during the 0.4s hide; EnableK re-enables it.
        imgBtnClose.raycastTarget = false;
        // Besides hiding the home-screen coin entry, ID 3 broadcasts the hide message so listeners
        // can remove their ad object too.
        if (dataC.ID == 3)//直升机
        {
            ShouYeCanvasUI.Instance.ShowOrHideAdCoin(false);
            EZMessageT.Instance.SendMessage(TypeOfMessage.HideHelicopterAD, "");//隐藏直升机
        }
        else if(dataC.ID == 1)
        {
            ShouYeCanvasUI.Instance.ShowOrHideAdDia(false);
        }
        MelroNia.EZSingletonMono<UIManagerK>.Instance.Hide(CanvasTypeK.POPUP, true, 0.4f);
    }
    void Btn_AD_Click()
    {
        // Pays out exactly as WatchSuccess does, but without showing an ad or reporting to the
        // network.
        if(GlobalData.DEBUGEnoughMoney==true)
        {
            if(dataC.typeMoney==1)//金币
            {
                GlobalData.Instance.AddMoneyK(awardCoin);
                EZMessageT.Instance.SendMessage(TypeOfMessage.HideHelicopterAD, "");//隐藏直升机
                ShouYeCanvasUI.Instance.ShowOrHideAdCoin(false);
                EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);
            }
            else
            {
                GlobalData.Instance.AddDiamond(RuleManager.GetPopupADawardDia(dataC));
                ShouYeCanvasUI.Instance.ShowOrHideAdDia(false);
                EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Diamond);
            }
            // Closing here also clears the home-screen entry by popup ID, independent of the
            // typeMoney branch taken above.
            Btn_No_Click();
        }
        else
        {
            AdManager.instance.ShowRewardAd(this);
        }

    }
    void UpdateUI()
    {
        if (dataC != null)
        {
            // The button state reflects ad availability only at render time and is not refreshed
            // while the popup stays open.
            if (AdManager.instance.isRewardLoaded== false)
            {
                btnAD.enabled = false;
                btnAD.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.gray;
            }
            else
            {
                btnAD.enabled = true;
                btnAD.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.red;
            }
            if (GlobalData.DEBUGEnoughMoney == true)
            {
                btnAD.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.red;
                btnAD.enabled = true;
            }
            txtTitle.text=MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.titleKey);
            txtDes.text= MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.desKey);
            if(dataC.typeMoney==1)
            {
                imgIconCoin.gameObject.SetActive(true);
                imgIconDia.gameObject.SetActive(false);
                imgtxtCoin.gameObject.SetActive(true);
                imgtxtDia.gameObject.SetActive(false);
                // Stored so the ad payout pays the same amount the player saw on screen.
                awardCoin = RuleManager.GetPopupADawardCoin(dataC);
                txtmoney.text = "+" + EZNumber.serializeNumber(awardCoin);
            }
            else
            {
                imgIconCoin.gameObject.SetActive(false);
                imgIconDia.gameObject.SetActive(true);
                imgtxtCoin.gameObject.SetActive(false);
                imgtxtDia.gameObject.SetActive(true);
                // Diamond amounts are shown with plain ToString, while coin amounts go through
                // EZNumber formatting.
                txtmoney.text = "+" + RuleManager.GetPopupADawardDia(dataC).ToString();
            }
        }
        else
        {
            Debug.Log("没有找见配置文件-Canvas_popupUI");
        }
    }

    /// <summary>
    /// Builds the resource path by appending pic to pathPopup; on a failed load the image keeps its
    /// current sprite and an error is logged.
    /// </summary>
    void GetPic(Image img, string pic)
    {
        string path = ConfigManager.Instance.pathPopup + pic;
        Sprite sp = EZResource.Instance.LoadRes<Sprite>(path, false);
        if (sp != null)
        {
            img.sprite = sp;
        }
        else
        {
            Debug.LogError(path+ "-没有找见对应的图片-Canvas_popupUI");
        }
    }

    public void WatchSuccess(int plf)
    {
        if (dataC.typeMoney == 1)//金币
        {
            GlobalData.Instance.AddMoneyK(awardCoin);
            EZMessageT.Instance.SendMessage(TypeOfMessage.HideHelicopterAD, "");//隐藏直升机
            ShouYeCanvasUI.Instance.ShowOrHideAdCoin(false);
            // The report type follows typeMoney, so coin and diamond ads are counted under
            // different categories.
            EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Coin,plf, 1, 0, "", 1);
            EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);

        }
        else
        {
            GlobalData.Instance.AddDiamond(RuleManager.GetPopupADawardDia(dataC));
            ShouYeCanvasUI.Instance.ShowOrHideAdDia(false);
            EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Dia,plf, 1, 0, "", 1);
            EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Diamond);
        }
        // Reuses the close path so the home-screen entry is hidden and the canvas closes after the
        // payout.
        Btn_No_Click();
    }

    public void WatchFailed(int opt, int errorCode, int plf)
    {
        // Failures use the same typeMoney-based category as successes, and no reward is given.
        if (dataC.typeMoney == 1)//金币
        {
            EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Coin, plf, opt, errorCode, "", 1);
        }
        else
        {
            EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Dia, plf, opt, errorCode, "", 1);
        }
    }

    public void EnableK()
    {
        // Null until Start has run, so an enable before Start skips re-arming the close button.
        if (this.imgBtnClose != null) { imgBtnClose.raycastTarget = true; }
    }
    public void DisableK()
    {

    }

}
