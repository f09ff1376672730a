/*
 * Runs the upgrade panel for a single room, entry 1 of the saved gysRoomDict. It shows the room's
 * level against the configured maximum, the cost of the next level, the box capacity and the used
 * boxes, and lets the player buy levels. Start binds gysRoomDict to the save domain's dictionary
 * and creates entry 1 if it is missing; OnEnable repeats that lookup on each later enable. Every
 * frame, Update mirrors GlobalData.UsedGYSBox into the display and turns the upgrade button on or
 * off by whether money covers the cost.
 */
using System.Collections.Generic;
using System.Numerics;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MelroNia;

public class Canvas_GengYiShiUI : MonoBehaviour
{
    public static Canvas_GengYiShiUI InstanceK;

    public TextMeshProUGUI txtLVLeft;
    public TextMeshProUGUI txtLVRight;

    public TextMeshProUGUI txtHave;
    public TextMeshProUGUI txtUsed;

    public TextMeshProUGUI txtBtnUpgrade;

    public Slider slider3;
    public Button btnUpgrade;

    public GameObject objBtnDone;
    public RectTransform imgNumEF;

    [HideInInspector]
    public Dictionary<int, GYSUIDomain> gysRoomDict;

    private GYSUIDomain data1;
    private JianZhuData dataC;

    private bool isInit;

    private int nowShowNum = 1;

    private int usedGYSBox;

    /// <summary>
    /// Setting the property also refreshes the used-box text, capped at the current capacity.
    /// </summary>
    public int UsedGYSBox { get => usedGYSBox; set { usedGYSBox = value; SetUsedNum(usedGYSBox); } }

    private void Awake()
    {
        InstanceK = this;
    }

    private void OnEnable()
    {
        // isInit is false on the first enable, which comes before Start, so the dictionary and
        // config are touched only after Start has set them up.
        if (isInit)
        {
            nowShowNum = 1;
            data1 = null;
            if (!gysRoomDict.ContainsKey(nowShowNum))
            {
                data1 = new GYSUIDomain();
                data1.idK = nowShowNum;
                gysRoomDict.Add(nowShowNum, data1);
            }
            else
            {
                gysRoomDict.TryGetValue(nowShowNum, out data1);
            }
            UpdateUI();
        }
    }

    // Use this for initialization
    private void Start()
    {
        isInit = true;
        // This is the same dictionary object as in the save domain, so added rooms and level
        // changes go straight into saved data.
        gysRoomDict = GlobalData.Instance.saveDomain.gysRoomDict;

        if (!gysRoomDict.ContainsKey(nowShowNum))
        {
            data1 = new GYSUIDomain();
            data1.idK = nowShowNum;
            gysRoomDict.Add(nowShowNum, data1);
        }
        else
        {
            data1 = null;
            gysRoomDict.TryGetValue(nowShowNum, out data1);
        }
        dataC = EZSingleton<ConfigManager>.Instance.GetJianZhuConfig("更衣室");
        UpdateUI();
        SetUsedNum(1);

        CheckIsUpgradeOver();
        btnUpgrade.onClick.AddListener(Btn_Upgrade_Click);
    }

    // Update is called once per frame
    private void Update()
    {
        if (UsedGYSBox != GlobalData.Instance.UsedGYSBox)
        {
            UsedGYSBox = GlobalData.Instance.UsedGYSBox;
            UpdateUI();
        }

        CheckMoneyEnough();
    }

    private void CheckMoneyEnough()
    {
        // Uses the cost computed from the current level, the same value shown on the button and
        // paid in Btn_Upgrade_Click.
        BigInteger cost = RuleManager.GetGYSLevelUpCost(dataC, data1.lv);
        if (GlobalData.Instance.GetMoneyInt() >= cost)
        {
            btnUpgrade.enabled = true;
            btnUpgrade.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.red;
        }
        else
        {
            btnUpgrade.enabled = false;
            btnUpgrade.GetComponent<Image>().color = EZSingletonMono<UIManagerK>.Instance.gray;
        }
    }

    private void CheckIsUpgradeOver()
    {
        if (data1.lv >= dataC.maxLV)
        {
            objBtnDone.SetActive(true);
        }
        else
        {
            objBtnDone.SetActive(false);
        }
    }

    public void Btn_Upgrade_Click()
    {
        if (data1.lv >= dataC.maxLV)
        {
            return;
        }
        // While GlobalData.canGuid is set, the level rises without any money being taken.
        if (GlobalData.Instance.canGuid)
        {
            EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewWardrobe, "Wardrobe1");
            data1.lv++;
            UpdateUI();
            EffectsManager.Instance.ShowUIStarEffect(btnUpgrade.GetComponent<RectTransform>(), true);
            EffectsManager.Instance.ShowUICircleEffect(imgNumEF.GetComponent<RectTransform>());
        }
        else

        if (GlobalData.Instance.MinusMoneyK(RuleManager.GetGYSLevelUpCost(dataC, data1.lv)))
        {
            // Reached only when MinusMoneyK returns true for the cost at the current level.
            data1.lv++;
            UpdateUI();
            EZSingletonMono<EZMessageT>.Instance.SendMessage(TypeOfMessage.CreateNewWardrobe, "Wardrobe1");
            EffectsManager.Instance.ShowUIStarEffect(btnUpgrade.GetComponent<RectTransform>(), true);

            EffectsManager.Instance.ShowUICircleEffect(imgNumEF.GetComponent<RectTransform>());
        }

        // Shows objBtnDone once the level reaches maxLV; further clicks return at the top.
        CheckIsUpgradeOver();
    }

    private void UpdateUI()
    {
        if (dataC == null)
        {
            return;
        }
        txtLVLeft.text = data1.lv.ToString();
        txtLVRight.text = dataC.maxLV.ToString();
        txtBtnUpgrade.text = EZNumber.serializeNumber(RuleManager.GetGYSLevelUpCost(dataC, data1.lv));
        txtHave.text = RuleManager.GetGYSHaveBox(data1.lv).ToString();
        if (data1.lv == 1)
        {
            slider3.value = 0;
        }
        else
        {
            // Example: level 5 of a maximum of 10 gives 0.5. Level 1 is forced to 0 instead of
            // 1/maxLV.
            slider3.value = data1.lv / (float)dataC.maxLV;
        }
    }

    public void SetUsedNum(int num)
    {
        // Caps the shown count at the capacity for the current level; for example, 6 used with a
        // capacity of 4 shows 4.
        int box = (int)RuleManager.GetGYSHaveBox(data1.lv);
        if (num >= box)
        {
            num = box;
        }
        txtUsed.text = num.ToString();
    }
}
