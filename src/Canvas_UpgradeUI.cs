/*
 * Shows and sells upgrades for one machine group at a time. The group's saved progress (data1,
 * from RecordManager's upgradeDict keyed by idDL) and its current config tier (dataC, looked up by
 * nameDL and idXL) feed UpdateUI, which redraws texts, prices, slider and icon. Each of the three
 * purchases pays through GlobalData.MinusMoneyK and, only on success, raises one counter: part
 * level, production lines or software level. Update re-checks every frame which buttons are
 * affordable and which tracks are maxed. When the part level fills the slider, UpdateSlider
 * advances data1 to the next config tier.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using TabToySpace;
using UnityEngine.EventSystems;
using TMPro;
using DG.Tweening;
using MelroNia;
using UnityEngine.Events;

public class Canvas_UpgradeUI : MonoBehaviour
{
    public static Canvas_UpgradeUI Instance;

    public UnityEngine.UI.Text txtTitle;    //大类名字
    public TextMeshProUGUI txtTitleItem;    //升级项标题
    public TextMeshProUGUI txtDesItem;      //升级项描述
    public TextMeshProUGUI txtPrice;        //升级项价格
    public TextMeshProUGUI txtJiaGongNum;       //加工时间
    public TextMeshProUGUI txtCarMake;      //生产一台车（秒）
    public TextMeshProUGUI txtGradeL;
    public TextMeshProUGUI txtGradeR;
    public GameObject gradeLObj;
    public GameObject gradeRObj;

    public TextMeshProUGUI txtMoney;        //金钱信息
    public TextMeshProUGUI txtSJTitle;      //市场influence-name
    public TextMeshProUGUI txtSJDes;        //Store des
    public TextMeshProUGUI txtBuyTitle;     //新购-name
    public TextMeshProUGUI txtBuyDes;       //新购-des
    public TextMeshProUGUI txtGXTitle;      //工业-name
    public TextMeshProUGUI txtGXDes;        //工业-des

    public TextMeshProUGUI txtBtnUpgrade;   //升级-btn
    public TextMeshProUGUI txtBtnBuy;       //购买-btn
    public TextMeshProUGUI txtBtnUpdate;    //升级生产线-btn
   

    public UnityEngine.UI.Image imgIconTitle;  //标题右侧Icon
    public UnityEngine.UI.Image imgIconBuy;
    public UnityEngine.UI.Image imgIconSJ;
    public UnityEngine.UI.Image imgIconGX;

    public UnityEngine.UI.Slider slider1;   //升级系数 - 进度条


    public UnityEngine.UI.Button btnLeft;  //切换到上个升级项
    public UnityEngine.UI.Button btnRight; //切换到下个升级项

    public UnityEngine.UI.Button btnUpgrade; //LV
    public UnityEngine.UI.Button btnBuy;     //BUY
    public UnityEngine.UI.Button btnUpdate;  //Update

    public GameObject txtBtnDes;     //上下按钮的描述

    //----------------------
    public UnityEngine.UI.Button btnClose;   //关闭
    public GameObject objBtnDoneUp;
    public GameObject objBtnDoneBuy;
    public GameObject objBtnDoneRJ;

    public RectTransform imgP1EF;
    public RectTransform imgP2EF;
    public RectTransform imgP3EF;

    public GameObject sliderEF;

    private Dictionary<int, TabToySpace.UpgradeCanavsConfigData> itemConfigDict = new Dictionary<int, TabToySpace.UpgradeCanavsConfigData>();
    /// <summary>
    /// This is the same dictionary object as RecordManager's Domain.upgradeDict, not a copy,
    /// assigned in Init or ShowWhichMachine. The arrow buttons treat its keys as idDL values
    /// running from 1 to Count.
    /// </summary>
    public Dictionary<int, ItemUpgradeUIDomain> itemData1Dict;
    /// <summary>
    /// Only used as the denominator of the line count text, as in 3/4. The buy limit comes from
    /// ConfigManager.LiuShuiXianNumMax instead.
    /// </summary>
    private int liuShuiNumAll = 4;      //总流水线数
    /// <summary>
    /// The idDL key of the group on screen, which is also the key used to read itemData1Dict.
    /// </summary>
    private int nowShowNum = 1;        //正在显示的大雷的数量 类此 WashMachine ，KY .....有多个

    //显示的数据
    private ItemUpgradeUIDomain data1;
    /// <summary>
    /// Config row for data1's current tier, found by nameDL and idXL. It changes when the slider
    /// fills, when a group is switched, or when UpdateUI(nameDL, idXL) is called.
    /// </summary>
    private TabToySpace.UpgradeCanavsConfigData dataC;

    /// <summary>
    /// Tier 1 row of the shown group, refreshed at the start of each drawing UpdateUI and passed to
    /// every cost rule. It stays null until the first UpdateUI that draws.
    /// </summary>
    private TabToySpace.UpgradeCanavsConfigData dataFirst;
    private void Awake()
    {
        Instance = this;
        dataFirst = null;
        sliderEF.SetActive(false);
    }

    private void Init()
    {
        nowShowNum = 1;
        // Looks up tier 1 of the last clicked group only to learn its idDL. If that name has no
        // config row, the panel falls back to key 1.
        var infoK = ConfigManager.Instance.GetUpgradeItemData(RecordManager.Instance.nameDLClick, 1);
        if (infoK != null)
            nowShowNum = infoK.idDL;

        itemData1Dict = RecordManager.Instance.Domain.upgradeDict;

        data1 = null;
        itemData1Dict.TryGetValue(nowShowNum, out data1);   //一大套数据一定和一大套config的等级对应 不然找不到数据
        if (data1 != null)
        {
            // The cap of 15 matches the tier that UpdateUI treats as final when it shows MAX.
            if (data1.idXL > 15)
            {
                //过界的保险处理
                data1.idXL = 15;
            }
            dataC = ConfigManager.Instance.GetUpgradeItemData(data1.nameDL, data1.idXL);
        }
        // Order matters here: UpdateUI fills the texts and dataFirst, ShowArrows reads nowShowNum,
        // and CheckIsUpgradeOver reads data1 and dataC without a null check, so a group must have
        // been found.
        UpdateUI();
        ShowArrows();

        CheckIsUpgradeOver();
    }

    /// <summary>
    /// 展示切换正在升级的机器
    /// </summary>
    /// <param name="nameClick"></param>
    public void ShowWhichMachine(string nameClick)
    {
        // Same lookup as Init, but for the passed name and without the tier-15 cap.
        nowShowNum = 1;
        var infoK = ConfigManager.Instance.GetUpgradeItemData(nameClick, 1);
        if (infoK != null)
            nowShowNum = infoK.idDL;
        itemData1Dict = RecordManager.Instance.Domain.upgradeDict;

        data1 = null;
        itemData1Dict.TryGetValue(nowShowNum, out data1);   //一大套数据一定和一大套config的等级对应 不然找不到数据
        if (data1 != null)
        {
            dataC = ConfigManager.Instance.GetUpgradeItemData(data1.nameDL, data1.idXL);
        }
        UpdateUI();
        ShowArrows();

        CheckIsUpgradeOver();
    }

    /// <summary>
    /// 能否添加采集项
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    private bool CanAddDict(ItemUpgradeUIDomain obj)
    {
        // Returns false as soon as any stored group has the same nameDL, so a name passes at most
        // once. An empty dictionary gives true.
        foreach (KeyValuePair<int, ItemUpgradeUIDomain> item in itemData1Dict)
        {
            if (item.Value.nameDL == obj.nameDL)
            {
                return false;
            }
        }
        
        return true;
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    private void Btn_Close_Click()
    {
        // Does nothing unless a group is shown and the data panel exists. It clears the flag
        // UpdateUI sets and hands the changed group to Canvas_DataGetUI.Upgrade.
        if (data1 != null && Canvas_DataGetUI.Instance != null)
        {
            RecordManager.Instance.needUpdateByHand = false;
            if (Canvas_DataGetUI.Instance.showUpgrade)   //是从数值界面点击进来的 升级界面 就需要打开数值过来的界面 否则打开图纸界面
            {
                UIManagerK.Instance.Show(CanvasTypeK.DATAGET);
                Canvas_DataGetUI.Instance.showUpgrade = false;
            }
            Canvas_DataGetUI.Instance.Upgrade(data1);
        }
    }

    void Start()
    {
        Init();
        
        btnLeft.onClick.AddListener(Btn_Left_Click);
        btnRight.onClick.AddListener(Btn_Right_Click);
        btnUpgrade.onClick.AddListener(Btn_Upgrade_Click);
        btnBuy.onClick.AddListener(Btn_Buy_Click);
        btnUpdate.onClick.AddListener(Btn_Gengxin_Click);
        btnClose.onClick.AddListener(Btn_Close_Click);
        CheckIsUpgradeOver();
    }

    private void Update()
    {

        // Both checks run every frame, so button states follow money changes made elsewhere
        // without any event.
        CheckMoneyEnough();
        CheckIsUpgradeOver();
    }

    /// <summary>
    /// 检查钱是否足够 来判断是否能够升级
    /// </summary>
    private void CheckMoneyEnough()
    {
        //价格的计算
        System.Numerics.BigInteger needRJCost = RuleManager.GetUpgradeCanavRJCost(data1.lvRuanJian, dataC,dataFirst);
        System.Numerics.BigInteger needBuyCost = RuleManager.GetUpgradeCanavBuyCost(data1.liuShuiNum, dataC,dataFirst);
        // Each cost depends on the current count for its track plus dataC and dataFirst. The level
        // cost is cast to BigInteger so it can be compared with GetMoneyInt.
        System.Numerics.BigInteger needLVCost = (System.Numerics.BigInteger)RuleManager.GetUpgradeCanavLVCost(data1.lvPart, dataC,dataFirst);

        var isRJ = GlobalData.Instance.GetMoneyInt() >= needRJCost;
        var isBuy = GlobalData.Instance.GetMoneyInt() >= needBuyCost;
        var isUp = GlobalData.Instance.GetMoneyInt() >= needLVCost;

        //钱是否足够
        if (isRJ)
        {
            // Affordable buttons are enabled and red, others disabled and gray. CheckIsUpgradeOver
            // runs right after this in Update and disables a maxed button even if it is
            // affordable.
            btnUpdate.enabled = true;
            btnUpdate.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnUpdate.enabled = false;
            btnUpdate.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }

        if (isBuy)
        {
            btnBuy.enabled = true;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnBuy.enabled = false;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }

        if (isUp)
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
        // Each track has its own cap: software level against ruanjianLVMax, lines against
        // LiuShuiXianNumMax, and part level against the last tier's maxLV. At a cap the done badge
        // shows and the button is disabled; below it the badge hides and the button keeps whatever
        // CheckMoneyEnough set.
        if(data1.lvRuanJian >= ConfigManager.Instance.ruanjianLVMax)
        {
            objBtnDoneRJ.SetActive(true);
            EZNetworkUtil.Instance.PostGame();
            btnUpdate.enabled = false;
        }
        else
        {
            objBtnDoneRJ.SetActive(false);
        }
        if(data1.liuShuiNum >= ConfigManager.Instance.LiuShuiXianNumMax)
        {
            objBtnDoneBuy.SetActive(true);
            EZNetworkUtil.Instance.PostGame();
            btnBuy.enabled = false;
        }
        else
        {
            objBtnDoneBuy.SetActive(false);
        }
        // The part cap is the maxLV of the group's final tier row, not of dataC, so the MAX state
        // appears only on the last tier. It overwrites the slider and grade texts that UpdateUI
        // drew.
        if(data1.lvPart >= ConfigManager.Instance.GetUpgradeLastItemData(dataC.nameDaLei).maxLV)
        {
            objBtnDoneUp.SetActive(true);
            slider1.value = 1;
            txtGradeL.gameObject.SetActive(false);
            txtGradeR.text = "MAX";
            gradeLObj.gameObject.SetActive(false);
            gradeRObj.gameObject.SetActive(false);
            EZNetworkUtil.Instance.PostGame();
            btnUpgrade.enabled = false;
        }
        else
        {
            objBtnDoneUp.SetActive(false);
        }
    }
    /// <summary>
    /// 购买 - 升级研发流程
    /// </summary>
    public void Btn_Gengxin_Click()
    {
        if(data1.lvRuanJian >= ConfigManager.Instance.ruanjianLVMax)
        {
            //超过最大研发等级
            return;
        }
        // The cost is taken at the current level. data1 changes only when MinusMoneyK returns
        // true, so a failed payment leaves the level and display as they were.
        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetUpgradeCanavRJCost(data1.lvRuanJian, dataC,dataFirst)))
        {
            //减少货币后 升级流程
            data1.lvRuanJian++;
            UpdateUI();
            //上秒相关
            EffectsManager.Instance.ShowUIStarEffect(btnUpdate.GetComponent<RectTransform>(),true);
            EffectsManager.Instance.ShowUICircleEffect(imgP3EF.GetComponent<RectTransform>());
            string mess = TypeOfMessage.UpdateProgressTime.ToString() + dataC.nameDaLei.GetGongXuNumBgString();
            EZMessageT.Instance.SendMessage(mess, "");
        }
        CheckIsUpgradeOver();
    }

    /// <summary>
    /// 购买 - 购入一条流水线
    /// </summary>
    public void Btn_Buy_Click()
    {
        if(data1.liuShuiNum >= ConfigManager.Instance.LiuShuiXianNumMax)
        {
            return;
        }
        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetUpgradeCanavBuyCost(data1.liuShuiNum, dataC,dataFirst)))
        {
            //流程
            data1.liuShuiNum++;
            UpdateUI();
            // The target name is "Machine" plus the shown idDL, for example Machine2 when
            // nowShowNum is 2.
            EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNew, "Machine" + nowShowNum);   //地块上被动
            //上秒相关
            EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>(),true);
            EffectsManager.Instance.ShowUICircleEffect(imgP2EF.GetComponent<RectTransform>());
            EZNetworkUtil.Instance.PostGame();
        }
        CheckIsUpgradeOver();
    }

    /// <summary>
    /// 升级点击
    /// </summary>
    public void Btn_Upgrade_Click()
    {
        if(data1.lvPart >= ConfigManager.Instance.GetUpgradeLastItemData(dataC.nameDaLei).maxLV)   
        {
            return;
        }
        //检查是否在指引中
        if (GlobalData.Instance.saveDomain.guidDomain.isOverGuid)
        {
            // Both branches of the tutorial check do the same work: pay the current level cost,
            // show the slider effect, raise lvPart by one and redraw.
            if (GlobalData.Instance.MinusMoneyK((System.Numerics.BigInteger)RuleManager.GetUpgradeCanavLVCost(data1.lvPart, dataC,dataFirst)))
            {
                //升级 -> 已调通不需要指引时
                if (!sliderEF.activeSelf)
                {
                    sliderEF.SetActive(true);
                    // The effect starts only when it is not already showing, which avoids stacking
                    // hide timers. Invoke finds HideSliderEF by its name string, so the two must
                    // match.
                    Invoke("HideSliderEF", 5f);
                }
                //流程
                data1.lvPart += 1;
                // UpdateUI calls UpdateSlider, which may move the group to the next tier when this
                // level fills the slider.
                UpdateUI();
                //上秒相关
                EffectsManager.Instance.ShowUIStarEffect(btnUpgrade.GetComponent<RectTransform>(),true);
                EffectsManager.Instance.ShowUICircleEffect(imgP1EF.GetComponent<RectTransform>());
            }
        }
        else
        {
            if (GlobalData.Instance.MinusMoneyK((System.Numerics.BigInteger)RuleManager.GetUpgradeCanavLVCost(data1.lvPart, dataC,dataFirst)))
            {
                //升级 -> 调通前需要指引时
                if (!sliderEF.activeSelf)
                {
                    sliderEF.SetActive(true);
                    Invoke("HideSliderEF", 5f);
                }
                //流程
                data1.lvPart += 1;
                UpdateUI();
                //上秒相关
                EffectsManager.Instance.ShowUIStarEffect(btnUpgrade.GetComponent<RectTransform>(),true);
                EffectsManager.Instance.ShowUICircleEffect(imgP1EF.GetComponent<RectTransform>());
            }
        }
        CheckIsUpgradeOver();
    }

    private void HideSliderEF()
    {
        sliderEF.SetActive(false);
    }

    /// <summary>
    /// 如果没有下一个了 就不显示箭头
    /// </summary>
    private void ShowArrows()
    {
        txtBtnDes.SetActive(true);
        // With fewer than two groups, both arrows and their hint hide. Otherwise the left arrow
        // shows except on key 1 and the right arrow except on key Count. A nowShowNum outside
        // 1..Count matches no branch and leaves the arrows unchanged.
        if (itemData1Dict.Count < 2)
        {
            ShowOrHideLeftBtn(false);
            ShowOrHideRightBtn(false);
            txtBtnDes.SetActive(false);
            return;
        }
        if (nowShowNum == 1)
        {
            ShowOrHideLeftBtn(false);
            ShowOrHideRightBtn(true);
        }
        else if (nowShowNum > 1 && nowShowNum < itemData1Dict.Count)
        {
            ShowOrHideLeftBtn(true);
            ShowOrHideRightBtn(true);
        }
        else if (nowShowNum == itemData1Dict.Count)
        {
            ShowOrHideLeftBtn(true);
            ShowOrHideRightBtn(false);
        }
    }

    /// <summary>
    /// 更新UI
    /// </summary>
    private void UpdateUI()
    {
        // Nothing is drawn without both a group and its config row, and dataFirst is then left as
        // it was.
        if(data1==null|| dataC == null)return;
        
        dataFirst = ConfigManager.Instance.GetUpgradeItemData(data1.nameDL, 1);

        //界面文本
        txtTitle.text = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.daleiKey);
        txtTitleItem.text = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.biaoti1key);
        txtDesItem.text = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.miaoshu1key);
        txtSJTitle.text = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.biaoti2key);
        txtSJDes.text = MelroNia.EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.miaoshu2key);
       
        gradeLObj.gameObject.SetActive(true);
        gradeRObj.gameObject.SetActive(true);
        txtGradeL.gameObject.SetActive(true);
        // Level 1000 or more on tier 15 shows the capped state. The multiplier uses percent format
        // P0, so a value10 of 2.5 reads as 250 percent.
        if (data1.lvPart >= 1000 && dataC.idXL == 15)
        {
            slider1.value = 1;
            txtGradeL.gameObject.SetActive(false);
            txtGradeR.text = "MAX";
            gradeLObj.gameObject.SetActive(false);
            gradeRObj.gameObject.SetActive(false);
            txtMoney.text = "X" + (dataC.value10).ToString("P0");
        }
        else
        {
            txtGradeL.text = data1.lvPart.ToString();
            txtGradeR.text = "LV." + dataC.maxLV.ToString();
            // Below the cap, the right grade text shows this tier's maxLV as the level being
            // worked toward.
            txtMoney.text = "X" + RuleManager.GetUpgradeCanavsNextLevelGet(dataC) + "%";
            UpdateSlider();
        }
       
        txtPrice.text = "+" + EZNumber.serializeNumber(RuleManager.GetUpgradeCanavsDanJian(data1.lvPart, dataC));
        // Owned lines over liuShuiNumAll, for example 2/4.
        txtJiaGongNum.text = data1.liuShuiNum + "/" + liuShuiNumAll;

       

        txtCarMake.text = (RuleManager.GetUpgradeCanavsCarMakeTime(data1.lvRuanJian, dataC,dataFirst)).ToString();
        // Group 1 below level 10 shows the plain level cost with two decimals. Every other case
        // formats the GetUpgradeCanavLVCost2 result through EZNumber.
        if (data1.lvPart < 10&&data1.idDL == 1)
        {
            txtBtnUpgrade.text = RuleManager.GetUpgradeCanavLVCost(data1.lvPart, dataC, dataFirst).ToString("0.00");
        }
        else
        {
            txtBtnUpgrade.text = EZNumber.serializeNumber(RuleManager.GetUpgradeCanavLVCost2(data1.lvPart, dataC, dataFirst).ToString());
        }
        txtBtnBuy.text = EZNumber.serializeNumber(RuleManager.GetUpgradeCanavBuyCost(data1.liuShuiNum, dataC,dataFirst).ToString());
        txtBtnUpdate.text = EZNumber.serializeNumber(RuleManager.GetUpgradeCanavRJCost(data1.lvRuanJian, dataC,dataFirst).ToString());

        GetRightPic(); //更换图片
        // Marks that this panel has touched the group; Btn_Close_Click clears it again.
        RecordManager.Instance.needUpdateByHand = true;
    }


    //更新Slider
    private void UpdateSlider()
    {
        // Fill is the part level's place inside this tier's range. For example, minLV 10, maxLV 20
        // and lvPart 15 give 5 / 10 = 0.5. The slider clamps to its own range, so with a 0 to 1
        // range any level at or past maxLV reads as 1.
        float allMix = (dataC.maxLV - dataC.minLV);
        float nowlv = data1.lvPart - dataC.minLV;
          slider1.value = nowlv / allMix;
        if (slider1.value == 1)
        {
            //SLIDER满了之后自动升级
            EZNetworkUtil.Instance.PostGame();
             EffectsManager.Instance.ShowUICircleEffect(imgIconTitle.GetComponent<RectTransform>());
            MelroNia.EZAudio.PlayOnShortSound(GlobalData.Instance.dirPathSound + GlobalData.Instance.soundBtnUpgrade, 1);
            //等级++
            var prevDataC = dataC;
            // Pre-increments idXL and loads that tier. If the tier exists, UpdateUI redraws and
            // calls this method again, so one call can pass several tiers when each new one is
            // also full. If it does not exist, dataC and idXL are put back and the slider stays
            // full.
            dataC = ConfigManager.Instance.GetUpgradeItemData(data1.nameDL, ++data1.idXL);
            if (dataC != null)
            {
                UpdateUI();
            }
            else
            {
                dataC = prevDataC;
                data1.idXL--;
            }

        }

    }

    /// <summary>
    /// 获取对应图片
    /// </summary>
    private void GetRightPic()
    {
        //右侧icon的切换
        string path = ConfigManager.Instance.pathUpgradeXL + dataC.nameDaLei + "/" + dataC.imgIcon;

        // The path is pathUpgradeXL, then nameDaLei, a slash and imgIcon. A failed load keeps the
        // previous sprite and only logs an error.
        Sprite spr = EZSingletonMono<EZResource>.Instance.LoadRes<Sprite>(path);
        if (spr != null)
        {
            imgIconTitle.sprite = spr;
        }
        else
            Debug.LogError("IUpgradeCanvasUI-UpdateUI-没有找见对应的图片");
    }

    private string GetRightPicName(string str)
    {
        string res = null;
        // Checks the name for each category word in a fixed order and returns the first match's
        // numbered folder prefix. A name with none of them gives null.
        if (str.IndexOf("底盘") != -1)
        {
            res = "1-底盘/";
        }
        else if (str.IndexOf("轮胎") != -1)
        {
            res = "2-轮胎/";
        }
        else if (str.IndexOf("车架") != -1)
        {
            res = "3-车架/";
        }
        else if (str.IndexOf("引擎") != -1)
        {
            res = "4-引擎/";
        }
        else if (str.IndexOf("内部") != -1)
        {
            res = "5-内部/";
        }
        else if (str.IndexOf("门窗") != -1)
        {
            res = "6-门窗/";
        }
        else if (str.IndexOf("涂装") != -1)
        {
            res = "7-涂装/";
        }
        else if (str.IndexOf("质量检查") != -1)
        {
            res = "8-质量检查/";
        }
        else if (str.IndexOf("性能改造") != -1)
        {
            res = "9-性能改造/";
        }
        return res;
    }

    /// <summary>
    /// 计算左右的
    /// </summary>
    private float CtrlSlider(string left, string right)
    {
        float l = float.Parse(left);
        float rAllLength = float.Parse(right) - l;
        return (l - rAllLength) / rAllLength;
    }
    /// <summary>
    /// 计数
    /// </summary>
    private string AddNum(ref string str, int num = 1)
    {
        // Parses str, adds num, and writes the result back into the caller's variable as well as
        // returning it, so "7" with num 3 becomes "10". A non-numeric string makes int.Parse throw
        // FormatException.
        int allNum = int.Parse(str);
        allNum += num;
        str = allNum.ToString();
        return str;
    }

    /// <summary>
    /// 获取右边的等级 升级
    /// </summary>
    private string GetRightGradeR(ref string nowStr)
    {
        // Same pattern with a fixed step of 10, so "20" becomes "30".
        int lastNum = int.Parse(nowStr);
        lastNum += 10;
        nowStr = lastNum.ToString();
        return nowStr;
    }

    #region 外部调用
    public void UpdateUI(string nameDL, int idXL)
    {
        // Shows a given tier of a group without touching data1. An unknown name or tier leaves
        // dataC and the display unchanged.
        UpgradeCanavsConfigData tmpData = ConfigManager.Instance.GetUpgradeItemData(nameDL, idXL);
        if (tmpData != null)
        {
            dataC = tmpData;
            UpdateUI();
        }
    }
    #endregion

    #region 是否要去掉
    private void Btn_Right_Click()
    {
        // Stops at Count, which assumes keys run from 1 to Count without gaps. The next lines need
        // data1 to be found.
        nowShowNum++;
        if (nowShowNum >= itemData1Dict.Count)
        {
            nowShowNum = itemData1Dict.Count;
        }
        data1 = null;
        itemData1Dict.TryGetValue(nowShowNum, out data1);
        dataC = ConfigManager.Instance.GetUpgradeItemData(data1.nameDL, data1.idXL);
        CheckIsUpgradeOver();
        UpdateUI();
        ShowArrows();


    }

    private void Btn_Left_Click()
    {
        nowShowNum--;
        // Stops at key 1 in the same way.
        if (nowShowNum <= 1)
        {
            nowShowNum = 1;
        }
        data1 = null;
        itemData1Dict.TryGetValue(nowShowNum, out data1);
        dataC = ConfigManager.Instance.GetUpgradeItemData(data1.nameDL, data1.idXL);
        CheckIsUpgradeOver();
        UpdateUI();
        ShowArrows();



    }

    /// <summary>
    /// 检查是否已经满级
    /// </summary>
    public void CheckIsMax()
    {
    }

    private void ShowOrHideLeftBtn(bool show)
    {
        btnLeft.gameObject.SetActive(show);
    }

    private void ShowOrHideRightBtn(bool show)
    {
        btnRight.gameObject.SetActive(show);
    }
    #endregion
}
