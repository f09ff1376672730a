/*
 * Shows the data panel. Every frame, Update refreshes the car-park and active-machine ratios as
 * whole percentages and sliders, plus three text values read from GlobalData. Below them sits one
 * ItemDataGetUI row per upgrade category: CreateItem builds each row from the saved upgrade
 * dictionary, and Upgrade then fills it with the saved level, processing count, and computed
 * income and efficiency. itemsDict holds each row's display data and itemObjDict its UI component,
 * both keyed by the category id idDL, so CreateItem must run for a category before Upgrade can
 * change its row.
 */
using System.Collections.Generic;
using TabToySpace;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


using MelroNia;

public class Canvas_DataGetUI : MonoBehaviour
{
    public static Canvas_DataGetUI Instance;

    public TextMeshProUGUI txtProperNum1;
    public TextMeshProUGUI txtProperNum2;
    public TextMeshProUGUI txtProperNum3;
    public TextMeshProUGUI txtProperNum4;
    public TextMeshProUGUI txtProperNum5;

    public Slider slider1;
    public Slider slider2;
    public GameObject itemObj;

    public Transform content;

    [HideInInspector]
    public bool showUpgrade;

    /// <summary>
    /// Filled together with itemObjDict in CreateItem, so the two dictionaries share the same keys.
    /// </summary>
    private Dictionary<int, ItemDataGetUIDomain> itemsDict = new Dictionary<int, ItemDataGetUIDomain>();

    private Dictionary<int, ItemDataGetUI> itemObjDict = new Dictionary<int, ItemDataGetUI>();

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        Init();
    }

    /// <summary>
    /// Rows are created and upgraded in saved order. When RecordManager.needUpdateByHand is set,
    /// every entry in Canvas_UpgradeUI.itemData1Dict is applied again and the flag is cleared, so
    /// that second pass runs once per flag.
    /// </summary>
    public void Init()
    {
        Dictionary<int, ItemUpgradeUIDomain> saves = RecordManager.Instance.Domain.upgradeDict;
        if (saves != null)
        {
            foreach (var item in saves)
            {
                CreateItem(item.Value.nameDL);
                Upgrade(item.Value);
            }
        }

        if (RecordManager.Instance.needUpdateByHand)
        {
            foreach (ItemUpgradeUIDomain item in Canvas_UpgradeUI.Instance.itemData1Dict.Values)
            {
                this.Upgrade(item);
            }
            RecordManager.Instance.needUpdateByHand = false;
        }
    }

    // Update is called once per frame
    private void Update()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        float carpark = GlobalData.Instance.GetCarParkValue();
        // P0 formats a 0..1 ratio as a whole percentage (for example, 0.456 shows as about 46
        // percent), while the slider takes the raw ratio.
        txtProperNum5.text = carpark.ToString("P0");
        slider2.value = carpark;

        float active = GlobalData.Instance.GetActiveMachineValue();
        txtProperNum4.text = active.ToString("P0");
        slider1.value = active;

        // The rate text gets a localized unit suffix after a slash.
        txtProperNum1.text = GlobalData.Instance.GetRukouXiaoLv() + "/" + EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(LocalEnum.DataGettxtMoney2);
        txtProperNum2.text = GlobalData.Instance.GetAllValue();
        txtProperNum3.text = GlobalData.Instance.GetEntertamentUsed();
    }

    public void SetCrowedNum()
    {
    }

    #region 创建Item

    public void CreateItem(string nameDL)
    {
        UpgradeCanavsConfigData dataC = EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(nameDL, 1);
        UpgradeCanavsConfigData dataFirst = EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(nameDL, 1);
        // A category that already has a row is skipped, so calling Init again neither duplicates
        // rows nor throws on the Add calls below.
        if (dataC != null && !itemObjDict.ContainsKey(dataC.idDL))
        {
            // New rows start from level-1 config values; Upgrade later overwrites them with saved
            // progress.
            ItemDataGetUIDomain itemData = new ItemDataGetUIDomain();
            itemData.idXL = dataC.idXL;
            itemData.nameDL = dataC.nameDaLei;
            itemData.txtLV = "1";
            itemData.txtNameDL = dataC.nameDaLei;
            itemData.txtNameXL = dataC.nameXiaoLei;
            itemData.txtJiaGongNum = "1";
            itemData.imgIconPath = GetPicPath(dataC);
            itemData.idDL = dataC.idDL;
            // RuleManager computes income and efficiency at level 1, and efficiency gets the same
            // localized per-unit suffix as the header.
            itemData.txtShouyi = RuleManager.GetUpgradeCanavsDanJian(1, dataC).ToString();
            itemData.txtMakeEfficiency = RuleManager.GetUpgradeCanavsCarMakeTime(1, dataC, dataFirst).ToString() + "/" + EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(LocalEnum.DataGettxtMoney2);

            itemsDict.Add(dataC.idDL, itemData);
            ItemDataGetUI itemUI = Instantiate(itemObj, content).GetComponent<ItemDataGetUI>();
            itemUI.UpdateUI(itemData);
            itemObjDict.Add(dataC.idDL, itemUI);
        }
    }

    public void Upgrade(ItemUpgradeUIDomain data)
    {
        // Clamps idXL to the category's last config entry and writes the clamped value back into
        // the caller's object. Example: a saved idXL of 12 with a last entry of 10 becomes 10.
        if (data.idXL > EZSingleton<ConfigManager>.Instance.GetUpgradeLastItemData(data.nameDL).idXL)
        {
            data.idXL = EZSingleton<ConfigManager>.Instance.GetUpgradeLastItemData(data.nameDL).idXL;
        }
        UpgradeCanavsConfigData dataC = EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(data.nameDL, data.idXL);
        UpgradeCanavsConfigData dataFirst = EZSingleton<ConfigManager>.Instance.GetUpgradeItemData(data.nameDL, 1);
        ItemDataGetUIDomain itemData = null;
        itemsDict.TryGetValue(dataC.idDL, out itemData);

        // If CreateItem has not run for this category there is no row yet, and the update is
        // skipped.
        if (itemData != null)
        {
            itemData.txtLV = data.lvPart.ToString();
            itemData.txtNameDL = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.daleiKey);
            itemData.imgIconPath = GetPicPath(dataC);
            itemData.idDL = data.idDL;
            itemData.txtNameXL = EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(dataC.biaoti1key);
            itemData.txtJiaGongNum = data.liuShuiNum.ToString();
            // Income uses lvPart and efficiency uses lvRuanJian, two separate levels on the same
            // item.
            itemData.txtShouyi = RuleManager.GetUpgradeCanavsDanJian(data.lvPart, dataC).ToString();
            itemData.txtMakeEfficiency = RuleManager.GetUpgradeCanavsCarMakeTime(data.lvRuanJian, dataC, dataFirst).ToString() + "/" + EZSingletonMono<EZLocalization>.Instance.GetRightLanguage(LocalEnum.DataGettxtMoney2);

            itemObjDict[dataC.idDL].UpdateUI(itemData);
        }
    }

    #endregion 创建Item

    /// <summary>
    /// Sums the four usage counters of machine group 1 to 9; any other number returns 0.
    /// </summary>
    public int SetMachineCrowedNum(int machineNum)
    {
        int result = 0;
        if (machineNum == 1)
        {
            result = GlobalData.Instance.UsedMachine1_1 + GlobalData.Instance.UsedMachine1_2 + GlobalData.Instance.UsedMachine1_3 + GlobalData.Instance.UsedMachine1_4;
        }
        else if (machineNum == 2)
        {
            result = GlobalData.Instance.UsedMachine2_1 + GlobalData.Instance.UsedMachine2_2 + GlobalData.Instance.UsedMachine2_3 + GlobalData.Instance.UsedMachine2_4;
        }
        else if (machineNum == 3)
        {
            result = GlobalData.Instance.UsedMachine3_1 + GlobalData.Instance.UsedMachine3_2 + GlobalData.Instance.UsedMachine3_3 + GlobalData.Instance.UsedMachine3_4;
        }
        else if (machineNum == 4)
        {
            result = GlobalData.Instance.UsedMachine4_1 + GlobalData.Instance.UsedMachine4_2 + GlobalData.Instance.UsedMachine4_3 + GlobalData.Instance.UsedMachine4_4;
        }
        else if (machineNum == 5)
        {
            result = GlobalData.Instance.UsedMachine5_1 + GlobalData.Instance.UsedMachine5_2 + GlobalData.Instance.UsedMachine5_3 + GlobalData.Instance.UsedMachine5_4;
        }
        else if (machineNum == 6)
        {
            result = GlobalData.Instance.UsedMachine6_1 + GlobalData.Instance.UsedMachine6_2 + GlobalData.Instance.UsedMachine6_3 + GlobalData.Instance.UsedMachine6_4;
        }
        else if (machineNum == 7)
        {
            result = GlobalData.Instance.UsedMachine7_1 + GlobalData.Instance.UsedMachine7_2 + GlobalData.Instance.UsedMachine7_3 + GlobalData.Instance.UsedMachine7_4;
        }
        else if (machineNum == 8)
        {
            result = GlobalData.Instance.UsedMachine8_1 + GlobalData.Instance.UsedMachine8_2 + GlobalData.Instance.UsedMachine8_3 + GlobalData.Instance.UsedMachine8_4;
        }
        else if (machineNum == 9)
        {
            result = GlobalData.Instance.UsedMachine9_1 + GlobalData.Instance.UsedMachine9_2 + GlobalData.Instance.UsedMachine9_3 + GlobalData.Instance.UsedMachine9_4;
        }
        return result;
    }

    private string GetPicPath(UpgradeCanavsConfigData dataC)
    {
        // The folder string from GetRightPicName serves only as a test. Icons whose names contain
        // none of the nine category keywords get a null path.
        if (GetRightPicName(dataC.imgIcon) != null)
        {
            return EZSingleton<ConfigManager>.Instance.pathUpgradeXL + dataC.nameDaLei + "/" + dataC.imgIcon;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Checks the keywords in a fixed order and returns the first match as a numbered folder
    /// string, so a name containing two keywords gets the earlier one. No match returns null.
    /// </summary>
    private string GetRightPicName(string str)
    {
        if (str.IndexOf("底盘") != -1)
        {
            return "1-" + "底盘" + "/";
        }
        else if (str.IndexOf("轮胎") != -1)
        {
            return "2-" + "轮胎" + "/";
        }
        else if (str.IndexOf("车架") != -1)
        {
            return "3-" + "车架" + "/";
        }
        else if (str.IndexOf("引擎") != -1)
        {
            return "4-" + "引擎" + "/";
        }
        else if (str.IndexOf("内部") != -1)
        {
            return "5-" + "内部" + "/";
        }
        else if (str.IndexOf("门窗") != -1)
        {
            return "6-" + "门窗" + "/";
        }
        else if (str.IndexOf("涂装") != -1)
        {
            return "7-" + "涂装" + "/";
        }
        else if (str.IndexOf("质量检查") != -1)
        {
            return "8-" + "质量检查" + "/";
        }
        else if (str.IndexOf("性能改造") != -1)
        {
            return "9-" + "性能改造" + "/";
        }
        return null;
    }
}
