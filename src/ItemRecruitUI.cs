/*
 * Drives one recruit-market card. UpdateUI(RecuitData) fills in the texts and loads colored and
 * gray sprites, and Update enables and recolors the diamond and ad buttons each frame. A diamond
 * payment, or a successful rewarded ad reported through WatchSuccess, leads to BuyItem. BuyItem
 * grays the card, stores a RecruitDomain in saveDomain.recruitDict under its item type and
 * broadcasts EZMessageT messages. For time-based effects it also starts an ItemFlowIconUI
 * countdown badge, which removes the entry when time runs out. UpdateUI(RecuitData) has to run
 * before any purchase, because BuyItem reads dataC and yanSePic.
 */
using DG.Tweening;
using Core.Utilities;
using System.Collections.Generic;
using System.Numerics;
using Spine.Unity;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MelroNia;

public class ItemRecruitUI : MonoBehaviour,IRewardAdCallBack
{
    public TextMeshProUGUI txtTitle, txtDes, txtDes2, txtCost;

    public Image imgIcon, imgIconBg;
    /// <summary>
    /// Prefix for every sprite path loaded below; a suffix such as "-yanse" or "-hui" is added to
    /// the config's pic name.
    /// </summary>
    string iconFolder = "ui/招聘市场icon/";
    public Button btnBuyDiamond, btnBuyAD;
    public TextMeshProUGUI txtBtnDes;
    [HideInInspector]
    public RecuitData dataC;

    /// <summary>
    /// Built on the first purchase from this card and reused on later purchases, so its effect
    /// value stays as it was computed then.
    /// </summary>
    private RecruitDomain dataSave;
    public GameObject canBuyBtnObj, buyDoneBtnObj;

    Sprite imggray, imgBgGray;

    Color originColor;

    Sprite yanSePic;

    // Start is called before the first frame update
    void Start()
    {
        originColor = txtBtnDes.color;
        btnBuyDiamond.onClick.AddListener(Btn_DiamondBuy_Click);
        btnBuyAD.onClick.AddListener(Btn_BuyAD_Click);
    }

    private void Btn_BuyAD_Click()
    {
        // When GlobalData.DEBUGEnoughMoney is set, the ad is skipped and the item is granted at
        // once.
        if (GlobalData.DEBUGEnoughMoney==true)
        {
            BuyItem();
            return;
        }
        AdManager.instance.ShowRewardAd(this);
    }

    private void Btn_DiamondBuy_Click()
    {
        //是否钻招
        if (GlobalData.Instance.MinusDiamondK(ConfigManager.CostDiaRecruit))
        {
            BuyItem();
        }
    }

    private void BuyItem()
    {
        EffectsManager.Instance.ShowUIStarEffect(btnBuyDiamond.GetComponent<RectTransform>(), true);
        CanBuy(false);
        //变成灰色
        if (imggray != null)
        {
            imgIcon.sprite = imggray;
        }
        if (imgBgGray != null)
        {
            imgIconBg.sprite = imgBgGray;
        }

        if (dataSave == null)
        {
            dataSave = new RecruitDomain();
            dataSave.itemType = (RecruitItemTypeEnum)dataC.itemType;
            dataSave.effectType = (RecruitEffectTypeEnum)dataC.effectType;
            // DesPiPei picks the effect form. Text containing "临时工" stores the boosted value
            // truncated to an int, text containing "瞬间" stores the raw config value with no shop
            // bonus, and anything else stores the boosted float.
            if (dataC.DesPiPei.IndexOf("临时工") != -1)
            {
                dataSave.effectVal = (int)GetShopEffectForRecruit();
            }
            else if (dataC.DesPiPei.IndexOf("瞬间") != -1)
            {
                dataSave.effectVal = dataC.effectVal;
            }
            else
            {
                dataSave.effectVal = GetShopEffectForRecruit();
            }

            dataSave.timeCD = dataC.effectTime;
            dataSave.idK = dataC.ID;
            // The stored pic name has no folder prefix; it is the config name plus "-yanse".
            dataSave.pic = dataC.pic + "-yanse";
        }

        // Removing first keeps one active entry per item type. A new purchase replaces the old
        // one, whereas Dictionary.Add alone would throw on a duplicate key.
        if (GlobalData.Instance.saveDomain.recruitDict.ContainsKey(dataSave.itemType))
        {
            GlobalData.Instance.saveDomain.recruitDict.Remove(dataSave.itemType);
        }
        GlobalData.Instance.saveDomain.recruitDict.Add(dataSave.itemType, dataSave);

        string typeMsg = TypeOfMessage.UpdateNPCSpeed.ToString();

        // Types not matched here keep the UpdateNPCSpeed default set above.
        switch (dataSave.itemType)
        {
            case RecruitItemTypeEnum.Move:
                typeMsg = TypeOfMessage.UpdateNPCSpeed.ToString();
                break;
            case RecruitItemTypeEnum.JiaGong:
                typeMsg = TypeOfMessage.UpdateProgressTime + "11";
                break;
            case RecruitItemTypeEnum.TmpWorker:
                typeMsg = TypeOfMessage.UpdateTempWorkerCount.ToString();
                break;
            case RecruitItemTypeEnum.InstanceJiaGong:
                typeMsg = TypeOfMessage.DoseProgressImmediately + "11";
                break;
        }
        // Both entrance types send their message five times, with suffixes 301 to 305, the same
        // ids ItemRukouUI builds as "30" plus idK. Every other type sends the single message
        // chosen by the switch.
        if (RecruitItemTypeEnum.InstanceEnter == dataSave.itemType)
        {
            typeMsg = TypeOfMessage.DoseProgressImmediately + "301";
            MelroNia.EZSingletonMono<EZMessageT>.Instance.SendMessage(typeMsg, "");
            typeMsg = TypeOfMessage.DoseProgressImmediately + "302";
            MelroNia.EZSingletonMono<EZMessageT>.Instance.SendMessage(typeMsg, "");
            typeMsg = TypeOfMessage.DoseProgressImmediately + "303";
            MelroNia.EZSingletonMono<EZMessageT>.Instance.SendMessage(typeMsg, "");
            typeMsg = TypeOfMessage.DoseProgressImmediately + "304";
            MelroNia.EZSingletonMono<EZMessageT>.Instance.SendMessage(typeMsg, "");
            typeMsg = TypeOfMessage.DoseProgressImmediately + "305";
            MelroNia.EZSingletonMono<EZMessageT>.Instance.SendMessage(typeMsg, "");

            

        }
        else if (RecruitItemTypeEnum.Enter == dataSave.itemType)
        {
                 typeMsg = TypeOfMessage.UpdateProgressTime + "301";

                 EZMessageT.Instance.SendMessage(typeMsg, "");
                 typeMsg = TypeOfMessage.UpdateProgressTime + "302";

                 EZMessageT.Instance.SendMessage(typeMsg, "");
                 typeMsg = TypeOfMessage.UpdateProgressTime + "303";

                 EZMessageT.Instance.SendMessage(typeMsg, "");
                 typeMsg = TypeOfMessage.UpdateProgressTime + "304";

                 EZMessageT.Instance.SendMessage(typeMsg, "");
                 typeMsg = TypeOfMessage.UpdateProgressTime + "305";

                 EZMessageT.Instance.SendMessage(typeMsg, "");

        }
        else
                MelroNia.EZSingletonMono<EZMessageT>.Instance.SendMessage(typeMsg, "");

        // Only Time effects get a countdown. A pooled badge may have been hidden by its own
        // RemoveCDObj, so it is reactivated before UpdateUI restarts it.
        if (dataSave.effectType == RecruitEffectTypeEnum.Time)
        {
            ItemFlowIconUI itemCD = Canvas_FlowIcon.InstanceK.GetAvailableIcon(dataSave.itemType);
            if (!itemCD.gameObject.activeSelf)
                itemCD.gameObject.SetActive(true);
            itemCD.UpdateUI(dataSave.timeCD, yanSePic,dataSave.itemType);
        }

    }

    /// <summary>
    /// Toggles the buy and bought objects as a pair, so exactly one of them is visible.
    /// </summary>
    private void CanBuy(bool isCan)
    {
        canBuyBtnObj.SetActive(isCan);
        buyDoneBtnObj.SetActive(!isCan);
    }

    public void UpdateUI(RecuitData data)
    {

        
        dataC = data;
        txtTitle.SetTextWithSpacing(EZLocalization.Instance.GetRightLanguage(data.NameKey));
        txtDes.text = EZLocalization.Instance.GetRightLanguage(data.DesKey);
        // Mirrors the three DesPiPei cases in BuyItem. Example: with effectVal 0.2 and a shop
        // bonus of 0.5, the default case shows "+30%", while "临时工" with effectVal 3 shows "+4"
        // because 4.5 is truncated.
        if (data.DesPiPei.IndexOf("临时工") != -1)
        {
            txtDes2.text = EZLocalization.Instance.GetRightLanguage(data.Des2Key)+"+"+(int)GetShopEffectForRecruit();
        }
        else if (data.DesPiPei.IndexOf("瞬间") != -1)
        {
            txtDes2.text = EZLocalization.Instance.GetRightLanguage(data.Des2Key);
        }
        else
        {
            txtDes2.text = EZLocalization.Instance.GetRightLanguage(data.Des2Key)+ "+" +GetShopEffectForRecruit().ToString("P0");
        }
      
        
        var path = iconFolder + data.pic + "-yanse";
        yanSePic = EZResource.Instance.LoadRes<Sprite>(path);
        // Each sprite is swapped in only when it loads, so a missing resource leaves the previous
        // sprite in place.
        if (yanSePic != null)
        {
            imgIcon.sprite = yanSePic;
        }
        string pathBg = iconFolder + data.picBg + "-yansebg";
        Sprite spriteBg = EZResource.Instance.LoadRes<Sprite>(pathBg);
        if (spriteBg != null)
        {
            imgIconBg.sprite = spriteBg;
        }
        //灰色图片
        string pathGray = iconFolder + data.pic + "-hui";
        // The gray sprites are cached here without a null check; BuyItem checks them before use.
        imggray = EZResource.Instance.LoadRes<Sprite>(pathGray);
        string pathBgGray = iconFolder + "hui";
        imgBgGray = EZResource.Instance.LoadRes<Sprite>(pathBgGray);


    }

    /// <summary>
    /// Refreshes from the stored dataC without new data, but only while the diamond button's own
    /// active flag is set.
    /// </summary>
    public void UpdateUI()
    {
        if (!btnBuyDiamond.gameObject.activeSelf)
            return;

        //更新UI
        txtTitle.SetTextWithSpacing(EZLocalization.Instance.GetRightLanguage(dataC.NameKey));
        txtDes.text = EZLocalization.Instance.GetRightLanguage(dataC.DesKey);
        if (dataC.DesPiPei.IndexOf("临时工") != -1)
        {
            txtDes2.text = EZLocalization.Instance.GetRightLanguage(dataC.Des2Key) + "+" + (int)GetShopEffectForRecruit();
        }
        else if (dataC.DesPiPei.IndexOf("瞬间") != -1)
        {
            txtDes2.text = EZLocalization.Instance.GetRightLanguage(dataC.Des2Key);
        }
        else
        {
            txtDes2.text = EZLocalization.Instance.GetRightLanguage(dataC.Des2Key) + "+" + GetShopEffectForRecruit().ToString("P0");
        }
        var path = iconFolder + dataC.pic + "-yanse";
        yanSePic = EZResource.Instance.LoadRes<Sprite>(path);
        if (yanSePic != null)
        {
            imgIcon.sprite = yanSePic;
        }
        string pathBg = iconFolder + dataC.picBg + "-yansebg";
        Sprite spriteBg = EZResource.Instance.LoadRes<Sprite>(pathBg);
        if (spriteBg != null)
        {
            imgIconBg.sprite = spriteBg;
        }
        //灰色图片
        string pathGray = iconFolder + dataC.pic + "-hui";
        imggray = EZResource.Instance.LoadRes<Sprite>(pathGray);
        string pathBgGray = iconFolder + "hui";
        imgBgGray = EZResource.Instance.LoadRes<Sprite>(pathBgGray);

    }

    /// <summary>
    /// 商城的增强效果
    /// </summary>
    /// <returns></returns>
    private float GetShopEffectForRecruit()
    {
        // The shop bonus is a fraction added to 1. Example: effectVal 10 with a bonus of 0.25
        // gives 12.5.
        return dataC.effectVal * (1+ GlobalData.Instance.GetShopHighEffectValue());
    }

    // Update is called once per frame
    void Update()
    {
        CheckADCanWatch();
        CheckMoneyEnough();
      
    }

    private void CheckMoneyEnough()
    {
        // Runs every frame, so the button follows the diamond balance at once. Example: cost 50
        // and a balance of 49 leave it gray and disabled.
        if (GlobalData.Instance.saveDomain.currency.diamond >= ConfigManager.CostDiaRecruit)
        {
            btnBuyDiamond.enabled = true;
            btnBuyDiamond.GetComponent<Image>().color = UIManagerK.Instance.purple;
            txtBtnDes.color = originColor;
        }
        else {
            txtBtnDes.color = Color.white;
            btnBuyDiamond.GetComponent<Image>().color = UIManagerK.Instance.gray;
            btnBuyDiamond.enabled = false;
            txtCost.color = Color.white;
        }
      
    }

  

    /// <summary>
    /// The ad button is clickable only while a rewarded ad is loaded. The DEBUGEnoughMoney flag
    /// forces it on afterwards, overriding the gray state.
    /// </summary>
    private void CheckADCanWatch()
    {
        if (AdManager.instance.isRewardLoaded)
        {
            btnBuyAD.enabled = true;
            btnBuyAD.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnBuyAD.enabled = false;
            btnBuyAD.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }
        if (GlobalData.DEBUGEnoughMoney == true)
        {
            btnBuyAD.GetComponent<Image>().color = UIManagerK.Instance.red;
            btnBuyAD.enabled = true;
           

        }
    }

    public void WatchSuccess(int plf)
    {
        BuyItem();
        // The reported ad id is the sum of the Recruit enum value and the card's config ID; 1 and
        // 0 are passed as the outcome and error code.
        EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Recruit + dataC.ID, plf, 1, 0, "", 1);
    }

    public void WatchFailed(int opt, int errorCode, int plf)
    {
        // Only reports the failure with the given option and error code; nothing is granted.
        EZNetworkUtil.Instance.PostAD((int)ADTypeEnum.Recruit + dataC.ID, plf, opt, errorCode, "", 1);
    }
}
