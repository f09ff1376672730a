/*
 * Drives the rest-room panel, which shows one room at a time. nowShowNum picks the room's entry in
 * the saved restRoomDict (data1) and its config row (dataC). Init, SetShowWhichRest and the arrow
 * clicks all resolve data1 and dataC again, then call UpdateUI and UpdateArrow. Update copies the
 * shown room's counter from GlobalData only when it changes. Every frame it also decides which
 * buttons are enabled. The buy and upgrade clicks spend money, change data1 in place inside the
 * shared dictionary, and send messages so other scene objects can react.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;
using MelroNia;
using System.Numerics;
using System;
using DG.Tweening;
using TabToySpace;

public class Canvas_restUI : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it points to the most recently awakened panel.
    /// </summary>
    public static Canvas_restUI InstanceK;
    /// <summary>
    /// The room number starts at 1 and serves as both the dictionary key and the suffix of the
    /// config key. The per-room branches below only handle 1, 2 and 3.
    /// </summary>
    private int nowShowNum = 1;

    //休息室平台
    // 初始化数值
    public TextMeshProUGUI txtSellNum;
    public TextMeshProUGUI txtLineNum;
    public TextMeshProUGUI txtTime;
    public TextMeshProUGUI txtBtnRest;
    public TextMeshProUGUI txtBtnBuy;
    public TextMeshProUGUI txtLeftLV;
    public TextMeshProUGUI txtRightLV;

    public Slider slider;

    public Button btnRest;
    public Button btnBuy;
    public Button btnLeftArrow;
    public Button btnRightArrow;
    public GameObject objBtnDoneUp;
    public GameObject objBtnDoneBuy;

    // 用来创建特效
    public RectTransform imgNumEF;
    public RectTransform imgTimeEF;

    // 存数据
    [HideInInspector]
    public Dictionary<int, RestUIDomain> restRoomDict;
    /// <summary>
    /// Points to the same object stored in restRoomDict, so changes to lv, shouHJNum or time go
    /// straight into the saved data.
    /// </summary>
    private RestUIDomain data1;
    // 静态数据
    protected JianZhuData dataC;


    /// <summary>
    /// Guards SetShowWhichRest, because restRoomDict is still null until Init has run.
    /// </summary>
    private bool isInit;

    // 产生对应的航线数-显示用
    private int usedRestRoomShow;
    //产生的航线数
    private int UsedRestRoom1;

    private int UsedRestRoom2;

    private int UsedRestRoom3;

    public GameObject sliderEF;

    private void Awake() {
        InstanceK = this;
        // Hidden at startup so the slider effect only shows after the first successful upgrade.
        sliderEF.SetActive(false);
    }


    // Use this for initialization
    protected void Start() {
        // Init runs before the listeners are added, so data1 and dataC are set before any click
        // can use them.
        Init();

        // 监听按钮事件
        btnRest.onClick.AddListener(Btn_Rest_Click);
        btnBuy.onClick.AddListener(Btn_Buy_Click);
        btnLeftArrow.onClick.AddListener(Btn_Left_Click);
        btnRightArrow.onClick.AddListener(Btn_Right_Click);
    }

    protected void Init() {
        isInit = true;
        //默认1
        nowShowNum = RecordManager.Instance.restNum;

        // This is a shared reference, not a copy: any room entry added here is written into the
        // save data.
        restRoomDict = GlobalData.Instance.saveDomain.restRoomDict;

        // The config key is a fixed prefix followed by the room number, so room 2 reads the row
        // for the prefix plus "2".
        dataC = ConfigManager.Instance.GetJianZhuConfig("休息室" + nowShowNum);

        // A room with no saved entry gets a fresh default entry, which is stored so later visits
        // and saves find it.
        if (!restRoomDict.ContainsKey(nowShowNum)) {
            data1 = new RestUIDomain();
            data1.idk = nowShowNum;
            restRoomDict.Add(nowShowNum, data1);
        } else {
            data1 = null;
            restRoomDict.TryGetValue(nowShowNum, out data1);
        }

        // After either branch this is only skipped if the dictionary holds null for this key.
        if (data1 != null) {
            //用来取正在产生航线数
            if (nowShowNum == 1) {
                // Before the first Update, these copies are still 0, so the count displayed at
                // first is 0.
                usedRestRoomShow = UsedRestRoom1;
            } else if (nowShowNum == 2) {
                usedRestRoomShow = UsedRestRoom2;

            } else if (nowShowNum == 3) {
                usedRestRoomShow = UsedRestRoom3;
            }


            UpdateUI();
            UpdateArrow();
        }
    }

    // 因为初始化Init比config要快,所以要直接调用下面的函数
    public void GetDataC() {
        // Loads the row keyed by the bare prefix with no room number, unlike every other lookup in
        // this class.
        dataC = ConfigManager.Instance.GetJianZhuConfig("休息室");
    }

    void OnEnable() {

    }

    //展示对应索引的数据
    public void SetShowWhichRest(int num) {

        // Calls made before Start has run are dropped, and nowShowNum keeps its earlier value.
        if (!isInit) {
            return;
        }

        nowShowNum = num;
        if (!restRoomDict.ContainsKey(nowShowNum)) {
            data1 = new RestUIDomain();
            data1.idk = nowShowNum;
            restRoomDict.Add(nowShowNum, data1);
        } else {
            data1 = null;
            restRoomDict.TryGetValue(nowShowNum, out data1);
        }

        if (data1 != null) {
            //用来取正在产生航线数
            if (nowShowNum == 1) {
                usedRestRoomShow = UsedRestRoom1;
            } else if (nowShowNum == 2) {
                usedRestRoomShow = UsedRestRoom2;

            } else if (nowShowNum == 3) {
                usedRestRoomShow = UsedRestRoom3;
            }
            dataC = ConfigManager.Instance.GetJianZhuConfig("休息室" + nowShowNum);
            UpdateUI();
            UpdateArrow();
        }
    }

    /// <summary>
    /// Only the counter of the room being shown is synced. The other rooms' copies stay stale until
    /// that room is shown and the next frame runs.
    /// </summary>
    void Update() {
        //加个判断，能刷新数据才在update中,刷新能减少计耗
        if (UsedRestRoom1 != GlobalData.Instance.UsedRestRoom1 && nowShowNum == 1) {
            UsedRestRoom1 = GlobalData.Instance.UsedRestRoom1;
            usedRestRoomShow = UsedRestRoom1;
            UpdateUI();
        } else if (UsedRestRoom2 != GlobalData.Instance.UsedRestRoom2 && nowShowNum == 2) {
            UsedRestRoom2 = GlobalData.Instance.UsedRestRoom2;
            usedRestRoomShow = UsedRestRoom2;
            UpdateUI();
        } else if (UsedRestRoom3 != GlobalData.Instance.UsedRestRoom3 && nowShowNum == 3) {
            UsedRestRoom3 = GlobalData.Instance.UsedRestRoom3;
            usedRestRoomShow = UsedRestRoom3;
            UpdateUI();
        }

        // The order matters because later calls override button state. CanClickOtherBtn disables
        // upgrading when nothing has been bought, and CheckIsUpgradeOver disables both buttons
        // once their caps are reached, even if the money is enough.
        CheckMoneyEnough();

        // With zero purchases in this room, the upgrade button stays gray whatever the balance.
        if (data1.shouHJNum == 0) {
            CanClickOtherBtn();
        }

        CheckIsUpgradeOver();
    }

    private void CanClickOtherBtn() {
        btnRest.enabled = false;
        btnRest.GetComponent<Image>().color = UIManagerK.Instance.gray;
    }

    private void CheckMoneyEnough() {
        // Both costs come from RuleManager as BigInteger values, based on the current purchase
        // count and the current level.
        System.Numerics.BigInteger costNum = RuleManager.GetRestBuyCost(dataC, data1.shouHJNum);
        System.Numerics.BigInteger costRestNum = RuleManager.GetRestUpgradeCost(dataC, data1.lv);

        //购买船
        if (GlobalData.Instance.GetMoneyInt() >= costNum) {
            btnBuy.enabled = true;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.red;
        } else {
            btnBuy.enabled = false;
            btnBuy.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }

        //升级船
        if (GlobalData.Instance.GetMoneyInt() >= costRestNum) {
            btnRest.enabled = true;
            btnRest.GetComponent<Image>().color = UIManagerK.Instance.red;
        } else {
            btnRest.enabled = false;
            btnRest.GetComponent<Image>().color = UIManagerK.Instance.gray;
        }
    }

    private void CheckIsUpgradeOver() {
        //购买船
        if (data1.shouHJNum >= dataC.yinShuiJi) {
            objBtnDoneBuy.SetActive(true);
            EZNetworkUtil.Instance.PostGame(false, false, false);
            btnBuy.enabled = false;
        } else {
            objBtnDoneBuy.SetActive(false);
        }
        // Reaching maxLV swaps in the done badge for upgrading and disables the upgrade button.
        if (data1.lv >= dataC.maxLV) {
            objBtnDoneUp.SetActive(true);
            btnRest.enabled = false;
        } else {
            objBtnDoneUp.SetActive(false);
        }
    }



    //向右
    private void Btn_Right_Click() {
        nowShowNum++;
        // The upper clamp assumes the room keys run from 1 to Count. With two rooms, pressing
        // right on room 2 gives 3, which is clamped back to 2.
        if (nowShowNum >= restRoomDict.Count) {
            nowShowNum = restRoomDict.Count;
        }
        //用来取正在产生航线数
        if (nowShowNum == 1) {
            usedRestRoomShow = UsedRestRoom1;
        } else if (nowShowNum == 2) {
            usedRestRoomShow = UsedRestRoom2;

        } else if (nowShowNum == 3) {
            usedRestRoomShow = UsedRestRoom3;
        }
        // If the key is missing, data1 stays null, UpdateUI returns early, and the next Update
        // reads data1.
        data1 = null;
        restRoomDict.TryGetValue(nowShowNum, out data1);
        dataC = ConfigManager.Instance.GetJianZhuConfig("休息室" + nowShowNum);

        UpdateUI();
        UpdateArrow();
    }

    //向左
    private void Btn_Left_Click() {
        nowShowNum--;
        // Clamps at the first room, so pressing left on room 1 keeps room 1.
        if (nowShowNum <= 1) {
            nowShowNum = 1;
        }
        //用来取正在产生航线数
        if (nowShowNum == 1) {
            usedRestRoomShow = UsedRestRoom1;
        } else if (nowShowNum == 2) {
            usedRestRoomShow = UsedRestRoom2;

        } else if (nowShowNum == 3) {
            usedRestRoomShow = UsedRestRoom3;
        }
        data1 = null;
        restRoomDict.TryGetValue(nowShowNum, out data1);
        dataC = ConfigManager.Instance.GetJianZhuConfig("休息室" + nowShowNum);

        UpdateUI();
        UpdateArrow();
    }


    private void Btn_Line_Click() {
        // The cost is cast to int before it is spent. The purchase only goes ahead if MinusMoneyK
        // returns true.
        if (GlobalData.Instance.MinusMoneyK((int)RuleManager.GetRestLineCost(dataC, data1.lv))) {
            EZMessage.Instance.SendMessage("rest-shengjiPDS-" + nowShowNum, "");
            data1.lineNum++;
            // 让时间减小
            data1.time -= data1.lineNum;

            UpdateUI();
        }
    }

    /// <summary>
    /// 购买船-进度+1 - 点击事件
    /// </summary>
    public void Btn_Buy_Click() {
        // At the buy cap the click does nothing, even if the button was clicked before the Update
        // that disables it.
        if (data1.shouHJNum >= dataC.yinShuiJi) {
            return;
        }
        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetRestBuyCost(dataC, data1.shouHJNum))) {
            // The count increases before the messages are sent. The third purchase in room 1
            // therefore sends "LFBox3".
            data1.shouHJNum++;
            if (nowShowNum == 1) {
                EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockFirstLoungePlus,"firstLoungePlus1");
                EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewLoungeFirst, "LFBox" + data1.shouHJNum);
            }
            else if (nowShowNum == 2) {
                EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockSecondLoungePlus, "secondLoungePlus1");
                EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewLoungeSecond, "LSBox" + data1.shouHJNum);
            }
            else if (nowShowNum == 3) {
                EZMessageT.Instance.SendMessage(TypeOfMessage.UnlockThirdLoungePlus, "thirdLoungePlus1");
                EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNewLoungeThird, "LTBox" + data1.shouHJNum);
            }
            // The text refreshes at once, while button colors wait for the next Update.
            UpdateUI();

            EffectsManager.Instance.ShowUIStarEffect(btnBuy.GetComponent<RectTransform>(), true);
            EffectsManager.Instance.ShowUICircleEffect(imgNumEF.GetComponent<RectTransform>());

            EZNetworkUtil.Instance.PostGame(false, false, false);
        }
    }

    /// <summary>
    /// 升级休息室
    /// </summary>
    public void Btn_Rest_Click() {
        // At maxLV the click is ignored and no money is spent.
        if (data1.lv >= dataC.maxLV) {
            return;
        }
        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetRestUpgradeCost(dataC, data1.lv))) {
            //首次才创建
            if (!sliderEF.activeSelf) {
                sliderEF.SetActive(true);
                // HideSliderEF is called by its name as a string, so renaming that method stops
                // the effect from hiding.
                Invoke("HideSliderEF", 5f);
            }

            data1.lv++;
            // 重设时间
            data1.time = dataC.value2 * Mathf.Pow(0.95f, data1.lv);
            UpdateUI();

            EffectsManager.Instance.ShowUIStarEffect(btnRest.GetComponent<RectTransform>(), true);
            EffectsManager.Instance.ShowUICircleEffect(imgTimeEF.GetComponent<RectTransform>());

            //船不知道升等，发消息
            EZMessageT.Instance.SendMessage(TypeOfMessage.UpdateProgressTime + "10"+ nowShowNum, "");

        }
    }



    protected void UpdateUI() {
        if (data1 == null) {
            return;
        }
        // The clamp writes back into the saved entry, so a negative time is stored as 0.
        if (data1.time <= 0) {
            data1.time = 0;
        }

        txtLeftLV.text = data1.lv.ToString();
        txtRightLV.text = dataC.maxLV.ToString();

        // Level 1 shows an empty bar, and higher levels show lv / maxLV. For example, 5 of 10
        // gives 0.5, so the bar jumps from 0 straight to 0.2 at level 2.
        if (data1.lv == 1) {
            slider.value = 0;
        } else {
            slider.value = (float)data1.lv / dataC.maxLV;
        }

        // Shows purchases against the cap, for example "3/5".
        txtSellNum.text = data1.shouHJNum + "/" + dataC.yinShuiJi;
        txtLineNum.text = usedRestRoomShow.ToString();
        // One decimal place, followed by the localized unit for seconds.
        txtTime.text = data1.time.ToString("0.0") + EZLocalization.Instance.GetRightLanguage(LocalEnum.second);
        txtBtnRest.text = EZNumber.serializeNumber(RuleManager.GetRestUpgradeCost(dataC, data1.lv));
        txtBtnBuy.text = EZNumber.serializeNumber(RuleManager.GetRestBuyCost(dataC, data1.shouHJNum));
    }

    private void UpdateArrow() {
        //查找最大索引值
        int maxID = 0;
        foreach (RestUIDomain value in restRoomDict.Values) {
            if (value.idk > maxID) {
                maxID = value.idk;
            }
        }
        // With rooms 1–3 and room 2 shown, both arrows appear. If nowShowNum matches no case, for
        // example it is above maxID, the arrows keep their previous state.
        if (restRoomDict.Count < 2) {
            btnLeftArrow.gameObject.SetActive(false);
            btnRightArrow.gameObject.SetActive(false);
        } else if (nowShowNum == 1) {
            btnLeftArrow.gameObject.SetActive(false);
            btnRightArrow.gameObject.SetActive(true);
        } else if (nowShowNum > 1 && nowShowNum < maxID) {
            btnLeftArrow.gameObject.SetActive(true);
            btnRightArrow.gameObject.SetActive(true);
        } else if (nowShowNum == maxID) {
            btnLeftArrow.gameObject.SetActive(true);
            btnRightArrow.gameObject.SetActive(false);
        }
    }

    private void HideSliderEF() {
        sliderEF.SetActive(false);
    }

}
