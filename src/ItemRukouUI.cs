/*
 * Drives one entrance row. UpdateUI(ItemRukouDomain) binds the saved entrance, looks up its config
 * as "入口" plus idK and fills in the level, queue size, throughput and costs. Each frame, Update
 * redraws the queue-fill slider, grays any button the player cannot afford and shows the max-level
 * marker. Buying deducts money, sends CreateNewEntrance and swaps the buy button for the upgrade
 * button. Upgrading raises lv and sends UpdateProgressTime with the entrance suffix. UpdateUI must
 * run before Start, because Start and Update read data1 and dataC directly.
 */
using System;
using System.Numerics;
using MelroNia;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemRukouUI : MonoBehaviour
{
    public Slider slider1;

    public Button btnBuy, btnUpgrade;

    public TextMeshProUGUI txtLevel;
    public TextMeshProUGUI txtWaitNum;
    public TextMeshProUGUI txtEnterNum;
    public TextMeshProUGUI txtWaitNumTime;

    public TextMeshProUGUI txtBtnBuyMoney, txtBtnUpgradeMoney;

    public GameObject objBtnDoneUp;

    public Image sliderImg;
    public Color green, yellow, red;


    /// <summary>
    /// The saved domain object itself: changes to lv, time and the button flags write straight into
    /// save data.
    /// </summary>
    ItemRukouDomain data1;

    public JianZhuData dataC;

    // Start is called before the first frame update
    void Start()
    {
        btnUpgrade.onClick.AddListener(Btn_Upgrade_Click);
        btnBuy.onClick.AddListener(Btn_Buy_Click);
        DealGuidFingerPoint();
        CheckIsUpgradeOver();
    }

   
    // Update is called once per frame
    void Update()
    {
        SetSliderForRuKou();
        CheckMoneyEnough();
        CheckIsUpgradeOver();
    }

    private void SetSliderForRuKou()
    {
        int maxNum = RuleManager.GetRuKouLineNumMax(data1.lv);
        int nowNum = GetNowNumLine();
        // Entrance ids outside 1 to 5 give -1, and the slider is then left unchanged.
        if (nowNum == -1)
            return;
        float setSlider = (float)nowNum / maxNum;
        slider1.value = setSlider;
        // Example: 4 waiting out of a maximum of 10 gives 0.4, which is not below 0.4 and so shows
        // yellow; 8 of 10 shows red.
        if (setSlider < 0.4)
            sliderImg.color = green;
        else if (setSlider < 0.8)
            sliderImg.color = yellow;
        else
            sliderImg.color = red;

    }
    //获取当前数量  入口1-5
    private int GetNowNumLine()
    {
        
        if (data1.idK == 1)
            return GlobalData.Instance.UsedEntrance1;
        else if (data1.idK == 2)
            return GlobalData.Instance.UsedEntrance2;
        else if (data1.idK == 3)
            return GlobalData.Instance.UsedEntrance3;
        else if (data1.idK == 4)
            return GlobalData.Instance.UsedEntrance4;
        else if (data1.idK == 5)
            return GlobalData.Instance.UsedEntrance5;
        else
            return -1;
      
    }

    private void CheckMoneyEnough()
    {
        // Both costs are priced at the current level, so they rise after every upgrade.
        BigInteger buyCost = RuleManager.GetRuKouBuyCost(dataC, data1.lv);
        BigInteger upgradeCost = RuleManager.GetRuKouUpgradeCost(dataC, data1.lv);
        if (GlobalData.Instance.GetMoneyInt() >= buyCost)
        {
            btnBuy.enabled = true;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnBuy.enabled = false;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.gray;
         
        }

        if (GlobalData.Instance.GetMoneyInt() >= upgradeCost)
        {
            btnUpgrade.enabled = true;
            btnUpgrade.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnUpgrade.enabled = false;
            btnUpgrade.GetComponent<Image>().color = UIManagerK.Instance.gray;
          
        }
    }

    private void CheckIsUpgradeOver()
    {
        // Checked every frame and after each upgrade; at lv >= maxLV the done marker appears and
        // the upgrade button is disabled.
        if (data1.lv >= dataC.maxLV)
        {
            objBtnDoneUp.SetActive(true);
            EZNetworkUtil.Instance.PostGame(false, false, false);
            btnUpgrade.enabled = false;
        }
        else
        {
            objBtnDoneUp.SetActive(false);
        }
    }

    private void DealGuidFingerPoint()
    {
        // Only entrance 1 keeps the FingerPointObj tutorial pointer component; the other rows
        // destroy it.
        if (data1.idK != 1)//删除新手指引中的指示物
            Destroy(GetComponentInChildren<FingerPointObj>());
    }

    //购买  
    private void Btn_Buy_Click()
    {
      
        // All follow-up steps run only when the deduction succeeds.
        if (GlobalData.Instance.MinusMoneyK((int)RuleManager.GetRuKouBuyCost(dataC, data1.lv)))
        {
            EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewEntrance, "Entrance");
            // The flags are stored in the saved domain, so later rebuilds of this row also hide
            // buy and show upgrade.
            data1.isSHowBtnBuy = false;
            data1.isSHowBtnUpgrade = true;
            btnBuy.gameObject.SetActive(false);
            UpdateUI(data1);
            Canvas_RuKouUI.Instance.UpdateUI();
            // Unlocks the next entrance only below rukouNumMax. Example: with a max of 5, buying
            // entrance 5 unlocks nothing further.
            if (data1.idK < ConfigManager.Instance.rukouNumMax)
            {
                Canvas_RuKouUI.Instance.CanCreateNewEnter();   
            }

            EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>(), true);
            EZNetworkUtil.Instance.PostGame(false, false, false);
        }
       
    }

    //升级
    public void Btn_Upgrade_Click()
    {
        if (data1.lv >= dataC.maxLV)
        {
            return;
        }
        else
        {
            if (!GlobalData.Instance.saveDomain.guidDomain.isOverGuid)
            {
                // In both branches the upgrade cost is charged at the current level; only on
                // success is lv raised and the row and canvas refreshed.
                if (GlobalData.Instance.MinusMoneyK(RuleManager.GetRuKouUpgradeCost (dataC, data1.lv)))//扣钱
                {
                    //升级次数
                    data1.lv++;
                    UpdateUI(data1);
                    Canvas_RuKouUI.Instance.UpdateUI();
                    // Example: idK 2 gives the message UpdateProgressTime + "302".
                    EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "30" + data1.idK, "");
                    EffectsManager.Instance.ShowUIStarEffect(btnUpgrade.GetComponent<RectTransform>(), true);
            
                    EffectsManager.Instance.ShowUICircleEffect(Canvas_RuKouUI.Instance.imgRectPropertyEF.
                        GetComponent<RectTransform>());
                }
            }
            else
            {

                if (GlobalData.Instance.MinusMoneyK(RuleManager.GetRuKouUpgradeCost(dataC, data1.lv)))//扣钱
                {
                    //升级次数
                    data1.lv++;
                    
                    UpdateUI(data1);

                    if (data1.time <= 1)
                    {
                        data1.time = 1;
                    }
                    UpdateUI(data1);
                    Canvas_RuKouUI.Instance.UpdateUI();
                    EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "30" + data1.idK, "");
                    EffectsManager.Instance.ShowUIStarEffect(btnUpgrade.GetComponent<RectTransform>(), true);
                    EffectsManager.Instance.ShowUICircleEffect(Canvas_RuKouUI.Instance.imgRectPropertyEF.
                        GetComponent<RectTransform>());
                }
            }
           
        }
        // Rechecks at once so that reaching maxLV shows the done marker without waiting a frame.
        CheckIsUpgradeOver();
    }

    public int GetRukouXiaoLv()
    {

        //实际优化等级
        string entranceId = "30" + data1.idK;

     
            // Example: idK 4 builds "304", which Convert.ToInt32 turns into 304; it is passed with
            // lv and the result is cast to int.
            return (int)GlobalData.Instance.RuKouPassThroughPerMin(data1.lv, Convert.ToInt32(entranceId));
    }

    public void UpdateUI(ItemRukouDomain data)
    {
        //总数据
        data1 = data;
      
        // The time is recomputed from lv on every refresh, so it follows upgrades.
        data1.time = GetRukouXiaoLv();
        //取出对应的config;
        dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("入口" + data.idK);



        txtLevel.text = data1.lv.ToString();
        txtWaitNum.text = RuleManager.GetRuKouLineNumMax(data1.lv) + "";
        txtEnterNum.text = data1.idK.ToString();
        txtWaitNumTime.text = data1.time + "/" + EZLocalization.Instance.GetRightLanguage(LocalEnum.DataGettxtMoney2);
        txtBtnBuyMoney.text = EZNumber.serializeNumber(RuleManager.GetRuKouBuyCost(dataC, data1.lv));
        txtBtnUpgradeMoney.text = EZNumber.serializeNumber(RuleManager.GetRuKouUpgradeCost(dataC, data1.lv));




        // The button visibility comes from the saved flags that Btn_Buy_Click sets.
        btnBuy.gameObject.SetActive(data1.isSHowBtnBuy);
        btnUpgrade.gameObject.SetActive(data1.isSHowBtnUpgrade);

    }

   
}
