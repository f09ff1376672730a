/*
 * Shows and drives the upgrade panel for one rest room at a time, keyed 1 to 4. Each room's saved
 * record comes from GlobalData's save domain and its building config from ConfigManager. Init
 * picks the starting room in Start; SetShowWhichRest and the arrow buttons switch rooms by
 * reloading the record, the config and the cached occupancy counter together, then redrawing
 * through UpdateUI and UpdateArrow. Every frame Update syncs the shown room's counter from
 * GlobalData and recolors the three purchase buttons by affordability and cap. The click handlers
 * spend money through GlobalData, change the record and broadcast messages so map objects can
 * react.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TabToySpace;
using MelroNia;
using TMPro;
using System.Numerics;
using System;

///做了大量的改动，所以采用新的脚本
public class Canvas_RestUIMap2 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points at the panel that awoke most recently.
    /// </summary>
    public static Canvas_RestUIMap2 InstanceK;
    public TextMeshProUGUI txtSellNum;
    public TextMeshProUGUI txtLineNum;
    public TextMeshProUGUI txtTime;
    public TextMeshProUGUI txtBtnRest;
    public TextMeshProUGUI txtBtnBuy;
    public TextMeshProUGUI txtBtnLine;
    public TextMeshProUGUI txtLeftLV;
    public TextMeshProUGUI txtRightLV;
    public Slider slider;
    public Button btnRest;
    public Button btnBuy;
    public Button btnLine;
    public Button btnLeftArrow;
    public Button btnRightArrow;

	/// <summary>
	/// Markers that CheckIsUpgradeOver shows once the level, buy or line cap is reached.
	/// </summary>
	public GameObject objBtnDoneUp;
	public GameObject objBtnDoneBuy;
	public GameObject objBtnDoneLine;

    public RectTransform imgNumEF;
    public RectTransform imgTimeEF;

    [HideInInspector]
    public Dictionary<int, RestUIDomain> restRoomDict;
    /// <summary>
    /// Saved record of the room on screen; UpdateUI and every click handler read and change this
    /// object.
    /// </summary>
    private RestUIDomain data1;    
    /// <summary>
    /// Building config for the shown room, loaded by the key "休息室" plus the room number. It
    /// supplies cost inputs and caps such as maxLV and yinShuiJi.
    /// </summary>
    protected JianZhuData dataC;
    private bool isInit;//是否已经存好数据并do一次初始化
    /// <summary>
    /// One-based room key into restRoomDict.
    /// </summary>
    private int nowShowNum = 1;
    private int usedRestRoomShow;
    /// <summary>
    /// Per-room copies of GlobalData's counters. Update refreshes only the copy for the room on
    /// screen, and all start at 0, so a room shows 0 until its first sync.
    /// </summary>
    private int UsedRestRoom1, UsedRestRoom2, UsedRestRoom3, UsedRestRoom4;
    public GameObject sliderEF;



    private void Awake()
    {
        InstanceK = this;
        // The slider effect starts hidden; Btn_Rest_Click shows it for five seconds.
        sliderEF.SetActive(false);
    }

    protected void Start()
    {
        // Init runs before the listeners are attached and sets isInit, which is what lets later
        // SetShowWhichRest calls take effect.
        Init();

        btnRest.onClick.AddListener(Btn_Rest_Click);
        btnBuy.onClick.AddListener(Btn_Buy_Click);
        btnLine.onClick.AddListener(Btn_Line_Click);
        btnLeftArrow.onClick.AddListener(Btn_Left_Click);
        btnRightArrow.onClick.AddListener(Btn_Right_Click);
    }

    protected void Init()
    {
        isInit = true;//是否已经存好数据并do一次初始化
        nowShowNum = RecordManager.Instance.restNum;//这个nowShowNum指向的就是restRoomDict里的每个休息室

        // A room missing from this dictionary gets a fresh record added here, so the first visit
        // to a room creates its save entry, with idk equal to the room key.
        restRoomDict = GlobalData.Instance.saveDomain.restRoomDict;
        dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室" + nowShowNum);
        if (!restRoomDict.ContainsKey(nowShowNum))
        {
            data1 = new RestUIDomain();
            data1.idk = nowShowNum;
            restRoomDict.Add(nowShowNum, data1);
        }
        else
        {
            data1 = null;
            restRoomDict.TryGetValue(nowShowNum, out data1);
        }

        if (data1 != null)
        {
            // Picks the cached counter that txtLineNum will show; a key outside 1 to 4 keeps the
            // previous value.
            if (nowShowNum == 1)
            {
                usedRestRoomShow = UsedRestRoom1;
            }
            else if (nowShowNum == 2)
            {
                usedRestRoomShow = UsedRestRoom2;
            }
            else if (nowShowNum == 3)
            {
                usedRestRoomShow = UsedRestRoom3;
            }
            else if (nowShowNum == 4)
            {
                usedRestRoomShow = UsedRestRoom4;
            }
            UpdateUI();
            UpdateArrow();
        }

    }

    /// <summary>
    /// UI并没有关系Config里面的内容，所以传送门时，需要GetData
    /// </summary>
    public void GetDataC()
    {
        // Loads the config under the bare key with no room number appended, unlike Init,
        // SetShowWhichRest and the arrow handlers.
        dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室");
    }

    private void OnEnable()
    {
       
    }

    /// <summary>
    /// 从外部设置要显示哪个休息室1,2,3
    /// </summary>
    /// <param name="num"></param>
    public void SetShowWhichRest(int num)
    {
        // restRoomDict is unset until Init runs in Start, so requests made before the first frame
        // are dropped rather than queued.
        if (!isInit)
        {
            return;
        }

        // From here it mirrors Init, but it also reloads dataC for the new room before redrawing.
        nowShowNum = num;
        if (!restRoomDict.ContainsKey(nowShowNum))
        {
            data1 = new RestUIDomain();
            data1.idk = nowShowNum;
            restRoomDict.Add(nowShowNum, data1);
        }
        else
        {
            data1 = null;
            restRoomDict.TryGetValue(nowShowNum, out data1);
        }

        if (data1 != null)
        {
            if (nowShowNum == 1)
            {
                usedRestRoomShow = UsedRestRoom1;
            }
            else if (nowShowNum == 2)
            {
                usedRestRoomShow = UsedRestRoom2;
            }
            else if (nowShowNum == 3)
            {
                usedRestRoomShow = UsedRestRoom3;
            }
            else if (nowShowNum == 4)
            {
                usedRestRoomShow = UsedRestRoom4;
            }
            dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室" + nowShowNum);
            UpdateUI();
            UpdateArrow();
        }
    }

    private void Update()
    {
        #region 与GlobalData比较
        // Each condition also tests nowShowNum, so at most one branch fires per frame; counters
        // for other rooms stay stale until that room is shown.
        if (UsedRestRoom1 != GlobalData.Instance.UsedRestRoom1 && nowShowNum == 1)
        {
            UsedRestRoom1 = GlobalData.Instance.UsedRestRoom1;
            usedRestRoomShow = UsedRestRoom1;
            UpdateUI();
        }
        else if (UsedRestRoom2 != GlobalData.Instance.UsedRestRoom2 && nowShowNum == 2)
        {
            UsedRestRoom2 = GlobalData.Instance.UsedRestRoom2;
            usedRestRoomShow = UsedRestRoom2;
            UpdateUI();
        }
        else if (UsedRestRoom3 != GlobalData.Instance.UsedRestRoom3 && nowShowNum == 3)
        {
            UsedRestRoom3 = GlobalData.Instance.UsedRestRoom3;
            usedRestRoomShow = UsedRestRoom3;
            UpdateUI();
        }
        else if (UsedRestRoom4 != GlobalData.Instance.UsedRestRoom4 && nowShowNum == 4)
        {
            UsedRestRoom4 = GlobalData.Instance.UsedRestRoom4;
            usedRestRoomShow = UsedRestRoom4;
            UpdateUI();
        }
        #endregion
        // Order matters: CheckMoneyEnough sets all three buttons by affordability, then
        // CanClickOtherBtn and CheckIsUpgradeOver override it. A room with no purchases, or one at
        // a cap, therefore stays disabled even when money suffices.
        CheckMoneyEnough();
        if (data1.shouHJNum == 0)
        {
            CanClickOtherBtn();
        }
        CheckIsUpgradeOver();
    }

    /// <summary>
    /// Greys out the upgrade and line buttons. Update calls it while shouHJNum is zero, so a
    /// purchase has to come before the other upgrades.
    /// </summary>
    private void CanClickOtherBtn()
    {
        btnRest.enabled = false;
        btnRest.GetComponent<Image>().color = UIManagerK.Instance.gray;
        btnLine.enabled = false;
        btnLine.GetComponent<Image>().color = UIManagerK.Instance.gray;

    }

   

    #region 更新辅助

    private void CheckMoneyEnough()
    {
        // RuleManager derives the line and upgrade costs from the level and the buy cost from the
        // count already bought. Each button turns enabled and red when GlobalData's money covers
        // its cost, and disabled and gray otherwise.
        BigInteger costLine = RuleManager.GetRestLineCost(dataC, data1.lv); //这里需要注意设置人数上限的问题
        BigInteger costBuy = RuleManager.GetRestBuyCost(dataC, data1.shouHJNum);
        BigInteger costRest = RuleManager.GetRestUpgradeCost(dataC, data1.lv);
        if (GlobalData.Instance.GetMoneyInt() >= costLine)
        {
            btnLine.enabled = true;
            btnLine.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnLine.enabled = false;
            btnLine.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }

        if (GlobalData.Instance.GetMoneyInt() >= costBuy)
        {
            btnBuy.enabled = true;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnBuy.enabled = false;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }

        if (GlobalData.Instance.GetMoneyInt() >= costRest)
        {
            btnRest.enabled = true;
            btnRest.GetComponent<Image>().color = UIManagerK.Instance.red;
        }
        else
        {
            btnRest.enabled = false;
            btnRest.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }
    }
	private void CheckIsUpgradeOver()
	{
		// The buy cap is the config's yinShuiJi; once it is reached, the buy button is disabled
		// after CheckMoneyEnough has enabled it.
		if(data1.shouHJNum >= dataC.yinShuiJi)
		{
			objBtnDoneBuy.SetActive(true);
			EZNetworkUtil.Instance.PostGame();
			btnBuy.enabled = false;
		}
		else
		{
			objBtnDoneBuy.SetActive(false);
		}

		// The line cap comes from the config entry with key 5 for every room, not from dataC.
		if(data1.lineNum >= MelroNia.EZSingleton<ConfigManager>.Instance.config.JianZhuDataByidK[5].lineNum)
		{
			objBtnDoneLine.SetActive(true);
		}
		else
		{
			objBtnDoneLine.SetActive(false);
		}

		// At maxLV the done marker shows and the upgrade button is disabled.
		if(data1.lv >= dataC.maxLV)
		{
			objBtnDoneUp.SetActive(true);
			btnRest.enabled = false;
		}
		else
		{
			objBtnDoneUp.SetActive(false);
		}
	}

    #endregion

    #region BTN_Click

    private void Btn_Right_Click()
    {
        // Moves to the next room and clamps at the number of stored records. For example, with
        // three rooms stored, pressing right on room 3 gives 4, which is clamped back to 3.
        nowShowNum += 1;
        if (nowShowNum >= restRoomDict.Count)
        {
            nowShowNum = restRoomDict.Count;
        }

        if (nowShowNum == 1)
        {
            usedRestRoomShow = UsedRestRoom1;
        }
        else if (nowShowNum == 2)
        {
            usedRestRoomShow = UsedRestRoom2;
        }
        else if (nowShowNum == 3)
        {
            usedRestRoomShow = UsedRestRoom3;
        }
        else if (nowShowNum == 4)
        {
            usedRestRoomShow = UsedRestRoom4;
        }

        data1 = null;
        // TryGetValue leaves data1 null when the key is missing, and UpdateUI then draws nothing.
        restRoomDict.TryGetValue(nowShowNum, out data1);
        dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室" + nowShowNum);
        UpdateUI();
        UpdateArrow();
    }

    private void Btn_Left_Click()
    {
        // Moves to the previous room, never below 1.
        nowShowNum -= 1;
        if (nowShowNum <= 1)
        {
            nowShowNum = 1;

        }

        if (nowShowNum == 1)
        {
            usedRestRoomShow = UsedRestRoom1;
        }
        else if (nowShowNum == 2)
        {
            usedRestRoomShow = UsedRestRoom2;
        }
        else if (nowShowNum == 3)
        {
            usedRestRoomShow = UsedRestRoom3;
        }
        else if (nowShowNum == 4)
        {
            usedRestRoomShow = UsedRestRoom4;
        }

        data1 = null;
        restRoomDict.TryGetValue(nowShowNum, out data1);
        dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("休息室" + nowShowNum);
        UpdateUI();
        UpdateArrow();
    }

    private void Btn_Line_Click()
    {
        if (data1.lineNum >= MelroNia.EZSingleton<ConfigManager>.Instance.config.JianZhuDataByidK[5].lineNum)
        {
            return;
        }
        // The BigInteger cost is cast to int before spending; nothing changes unless MinusMoneyK
        // reports success.
        if (GlobalData.Instance.MinusMoneyK((int)RuleManager.GetRestLineCost(dataC, data1.lv)))
        {
            //先在其他脚本处理线路
            EZSingleton<EZMessage>.Instance.SendMessage("rest-shengjiPDS-" + nowShowNum, "");
            data1.lineNum += 1;
            // Time drops by the new line count, so the nth line removes n seconds; going from 2 to
            // 3 lines subtracts 3. UpdateUI later clamps negative time to 0.
            data1.time -= data1.lineNum;

            UpdateUI();
        }
    }

    public void Btn_Buy_Click()
    {
        // Purchases stop once shouHJNum reaches the config's yinShuiJi.
        if (data1.shouHJNum >= dataC.yinShuiJi)
        {
            return;
        }

        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetRestBuyCost(dataC, data1.shouHJNum)))
        {
            // The count is raised before messaging so box names carry the new count; the second
            // purchase in room 1 sends "LFBox2".
            data1.shouHJNum += 1;

            if (nowShowNum == 1)
            {
                    //地图创建收银机,解锁边缘
                EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockFirstLoungePlus, "firstLoungePlus1");
                EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewLoungeFirst, "LFBox" + data1.shouHJNum);
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaFirstLoungePlus.ToString(), IndiaFirstLoungePlusType.IndiaFirstLoungePlus.ToString());
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaLoungeFirst.ToString(), IndiaLoungeFirstType.ILFBox.ToString());
            }
            else if (nowShowNum == 2)
            {
                EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockSecondLoungePlus, "secondLoungePlus1");
                EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewLoungeSecond, "LSBox" + data1.shouHJNum);
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaSecondLoungePlus.ToString(), IndiaSecondLoungePlusType.IndiaSecondLoungePlus.ToString());
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaLoungeSecond.ToString(), IndiaLoungeSecondType.ILSBox.ToString());
            }
            else if (nowShowNum == 3)
            {
                EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockThirdLoungePlus, "thirdLoungePlus1");
                EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewLoungeThird, "LTBox" + data1.shouHJNum);
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaThirdLoungePlus.ToString(), IndiaThirdLoungePlusType.IndiaThirdLoungePlus.ToString());
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaLoungeThird.ToString(), IndiaLoungeThirdType.ILTBox.ToString());
            }
            else if (nowShowNum == 4)
            {
                // Room 4 sends only the two India messages.
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaFourthLoungePlus.ToString(), IndiaFourthLoungePlusType.IndiaFourthLoungePlus.ToString());
                EZMessageT.Instance.SendMessage(IndiaTypeOfMessage.UnlockIndiaLoungeFourth.ToString(), IndiaLoungeFourthType.ILFBox.ToString());
            }

            UpdateUI();
            EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>());
            EffectsManager.Instance.ShowUICircleEffect(imgNumEF.GetComponent<RectTransform>());
            EZNetworkUtil.Instance.PostGame();

        }
    }

    public void Btn_Rest_Click()
    {
        // Upgrades stop at the config's maxLV.
        if (data1.lv >= dataC.maxLV)
        {
            return;
        }
        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetRestUpgradeCost(dataC, data1.lv)))
        {
            // The effect is shown, and its 5 second hide scheduled, only when it is hidden, so
            // rapid upgrades do not stack timers. Invoke finds the method by its name, so renaming
            // HideSliderEF breaks the hide.
            if (!sliderEF.activeSelf)
            {
                sliderEF.SetActive(true);

                Invoke("HideSliderEF", 5f);//这里是在滑块中的香皂回复帮助的时间
            }

            data1.lv += 1;
            // Each level subtracts value2 times the drop from 0.95^(lv-1) to 0.95^lv. With value2
            // 10, going from level 1 to 2 subtracts 10*(0.95-0.9025)=0.475, and the total removed
            // by level L is 10*(0.95-0.95^L).
            data1.time -= dataC.value2 * (Mathf.Pow(0.95f, data1.lv - 1) - Mathf.Pow(0.95f, data1.lv));
			UpdateUI();

			EffectsManager.Instance.ShowUIStarEffect(btnRest.GetComponent<RectTransform>());
			EffectsManager.Instance.ShowUICircleEffect(imgTimeEF.GetComponent<RectTransform>());       
			// The message name is UpdateProgressTime followed by "10" and the room number, so room
			// 2 appends "102".
			EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "10" + nowShowNum, "");//发送消息，通知其他脚本处理manginEF
        }
    }
    #endregion


    #region 更新
    protected void UpdateUI()
    {
        // Nothing is drawn without a record, as after an arrow press onto a key missing from
        // restRoomDict.
        if (data1 == null)
        {
            return;
        }

        // Negative time is clamped and written back into the saved record, not only into the
        // display.
        if (data1.time <= 0f)
        {
            data1.time = 0f;
        }

        txtLeftLV.text = data1.lv.ToString();//升级属性
        txtRightLV.text = dataC.maxLV.ToString();
        // Level 1 shows an empty slider; otherwise the value is lv/maxLV, so level 5 of 20 shows
        // 0.25.
        if (data1.lv == 1)
        {
            slider.value = 0;
        }
        else
        {
            slider.value = (float)data1.lv / dataC.maxLV;
        }
        txtSellNum.text = data1.shouHJNum.ToString() + "/" + dataC.yinShuiJi;
        // Shows the cached occupancy counter rather than a field of data1.
        txtLineNum.text = usedRestRoomShow.ToString();
        txtTime.text = data1.time.ToString("0.0") + EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(LocalEnum.second);
        txtBtnRest.text = EZNumber.serializeNumber(RuleManager.GetRestUpgradeCost(dataC, data1.lv));
        txtBtnBuy.text = EZNumber.serializeNumber(RuleManager.GetRestBuyCost(dataC, data1.shouHJNum));
        txtBtnLine.text = EZNumber.serializeNumber(RuleManager.GetRestLineCost(dataC, data1.lv));
    }
    private void UpdateArrow()
    {
        // maxID is the highest idk among the stored records; it decides when the right arrow
        // hides.
        int maxID = 0;//有几张hurest表，那么最大表示有几个休息室
        foreach (var item in restRoomDict.Values)
        {
            if (item.idk > maxID)
            {
                maxID = item.idk;
            }
        }

        // Fewer than two rooms hides both arrows. Otherwise room 1 shows only the right arrow, the
        // highest key only the left, and rooms between show both; showing room 2 of rooms 1 to 3
        // gives both arrows.
        if (restRoomDict.Count < 2)
        {
            btnLeftArrow.gameObject.SetActive(false);
            btnRightArrow.gameObject.SetActive(false);
            return;
        }

        if (nowShowNum == 1)
        {
            btnLeftArrow.gameObject.SetActive(false);
            btnRightArrow.gameObject.SetActive(true);
        }
        else if (nowShowNum > 1 && nowShowNum < maxID)
        {
            btnLeftArrow.gameObject.SetActive(true);
            btnRightArrow.gameObject.SetActive(true);
        }
        else if (nowShowNum == maxID)
        {
            btnLeftArrow.gameObject.SetActive(true);
            btnRightArrow.gameObject.SetActive(false);
        }
    }
    #endregion

    private void HideSliderEF()
    {
        // Runs through the Invoke in Btn_Rest_Click.
        sliderEF.SetActive(false);
    }
}
