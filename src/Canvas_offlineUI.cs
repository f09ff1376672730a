/*
 * Shows the reward earned while the game was closed and offers three ways to collect it: closing
 * pays the base amount, spending diamonds pays a diamond-cost reward, and watching a rewarded ad
 * pays an ad reward. UpdateUI works out numReward from the offline interval and fills in the
 * texts. Every claim path reads that cached value, so UpdateUI has to run before any button is
 * used, which Start ensures. Update re-checks the diamond balance every frame to toggle the
 * diamond button. EnableK re-arms the close button and colours the ad button each time the panel
 * is enabled, and ad results come back through WatchSuccess or WatchFailed.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using Core.Utilities;
using System.Numerics;

public class Canvas_offlineUI : MonoBehaviour, IRewardAdCallBack,EnableDisableK
{
    public static Canvas_offlineUI Instance;
    public TextMeshProUGUI txtDes;
    public TextMeshProUGUI txtReward;
    public Button btnAD;
    public Button btnDiamond;
    public Button btnClose;
    public TextMeshProUGUI txtBtnDia;
    Image imgBtnClose;
    Color originColor;
    /// <summary>
    /// Keeps its initial value until UpdateUI runs; each claim reads whatever is stored here at
    /// click time.
    /// </summary>
    BigInteger numReward=-11;
    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {   
        // Captured before CheckMoneyEnough can first switch the text to white, so the affordable
        // state can restore the inspector colour.
        originColor = txtBtnDia.color;
        imgBtnClose = btnClose.GetComponent<Image>();
        btnAD.onClick.AddListener(Btn_WatchAD_Click);
        btnDiamond.onClick.AddListener(Btn_Diamond_Click);
        btnClose.onClick.AddListener(Btn_Close_Click);
        UpdateUI();
    }

    void Btn_Close_Click()
    {
        // Blocks clicks on the close image while the 0.4s hide runs, so repeated taps cannot add
        // the reward twice; EnableK turns it back on.
        imgBtnClose.raycastTarget = false;
        GlobalData.Instance.AddMoneyK(numReward);
        MelroNia.EZSingletonMono<UIManagerK>.Instance.Hide(CanvasTypeK.OFFLINE, true, 0.4f);
        EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);

    }

    void Btn_Diamond_Click()
    {
        // The diamond reward is added only when the deduction succeeds, but the panel hides and
        // the money effect plays either way.
        if (GlobalData.Instance.MinusDiamondK(ConfigManager.offlineDiaCost) == true)
        {
            GlobalData.Instance.AddMoneyK(RuleManager.GetOfflineDiamondReward(numReward));
         
        }
        MelroNia.EZSingletonMono<UIManagerK>.Instance.Hide(CanvasTypeK.OFFLINE, true, 0.4f);
        EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);
    }
    void Btn_WatchAD_Click()
    {
        // Passing this as the callback routes the outcome to WatchSuccess or WatchFailed below.
        AdManager.instance.ShowRewardAd(this);
    }

    public void UpdateUI()
    {
        string timeText = "<color=#07C1CD>" + GlobalData.Instance.TimeFormat() + "</color>";
        string desLeft = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(TabToySpace.LocalEnum.offlineDesLeft);
        string desRight = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(TabToySpace.LocalEnum.offlineDesRight);
        txtDes.text=string.Format(desLeft+timeText+desRight);
        // The interval is divided by 60 before the reward lookup, so an interval of 7200 is passed
        // as 120.
        numReward = RuleManager.GetOfflineReward(GlobalData.Instance.OfflineInterval / 60);
        txtReward.text = "+" + EZNumber.serializeNumber(numReward.ToString());

    }

    void Update()
    {
        CheckMoneyEnough();

    }
    void CheckMoneyEnough()
    {
        if (GlobalData.Instance.GetDiamond() >= ConfigManager.offlineDiaCost)
        {
            // Turning off the component stops clicks while the button stays visible; the purple or
            // gray image colour shows which state it is in.
            btnDiamond.enabled = true;
            btnDiamond.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.purple;
            txtBtnDia.color = originColor;
        }
        else
        {
            txtBtnDia.color = Color.white;
            btnDiamond.enabled = false;
            btnDiamond.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.gray;
        }
    }

    public void WatchSuccess(int plf)
    {

        GlobalData.Instance.AddMoneyK(RuleManager.GetOfflineADreward(numReward));
        EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.offline,plf, 1, 0, "",1);
        MelroNia.EZSingletonMono<UIManagerK>.Instance.Hide(CanvasTypeK.OFFLINE, true, 0.4f);
        EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);
    }

    public void WatchFailed(int opt, int errorCode, int plf)
    {
        // Only the failure is reported; no reward is added and the panel stays open.
        EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.offline, plf,opt,errorCode,"",1);
    }

    public void EnableK()
    {
        if (this.imgBtnClose != null) { imgBtnClose.raycastTarget = true; }
        // Ad availability is sampled only when the panel is enabled, not each frame like the
        // diamond button.
        if (AdManager.instance.isRewardLoaded==true)
        {
            btnAD.enabled = true;
            btnAD.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.red;
        }
        else
        {
            btnAD.enabled = false;
            btnAD.GetComponent<Image>().color =MelroNia.EZSingletonMono<UIManagerK>.Instance.gray ;
        }
        // The debug flag forces the ad button on, overriding whatever the load check above chose.
        if (GlobalData.DEBUGEnoughMoney == true)
        {
            btnAD.GetComponent<Image>().color = MelroNia.EZSingletonMono<UIManagerK>.Instance.red;
            btnAD.enabled = true;
        }
    }
    public void DisableK()
    {

    }
}
