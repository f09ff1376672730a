/*
 * Loads the game's table data and serves lookups from it: building rows by name, popup rows by
 * type, and upgrade-panel rows grouped by category and then by idXL. Init takes the table from the
 * EZTable singleton and then builds the grouped dictionary, so it must run before any getter is
 * used. LoadK.Start calls it right after MelroNiaManager.Init. The class also holds tuning limits,
 * resource path prefixes and tutorial step numbers. The static reward and interval values are
 * shared through the class itself rather than through the instance.
 */
using System.Collections.Generic;
using System.Linq;
using MelroNia;
using UnityEngine;

public class ConfigManager : EZSingleton<ConfigManager>
{
    //这里获取所有表格的数据
    public TabToySpace.Table config;

    /// <summary>
    /// 所有升级界面数据 key:大类名字  value:升级界面一大类绑定的数据
    /// </summary>
    private Dictionary<string, Dictionary<int, TabToySpace.UpgradeCanavsConfigData>> allUpgradeItemData = new Dictionary<string, Dictionary<int, TabToySpace.UpgradeCanavsConfigData>>();
    //能升级的线路条数
    public int LiuShuiXianNumMax = 4;
    public int ruanjianLVMax = 10;

    //初始入口数量
    public int rukouNumMax = 5;

    //图标路径
    public string pathUpgradeXL = "ui/图标/";
    public string pathPopup = "ui/弹窗/";

    //对话框中对话，需要弹框指引的索引
    public List<int> guidnOShowDialogIDList = new List<int>() { 12, 14, 18, 20, 24, 26, 29, 31,34 };
    public static int Offline_Award_Interval = 300;        //离线奖励的间隔
    public static int Offline_Award_MaxTime = 7200;        //最大离线奖励时间
    public static int showHelicopterADInterval = 120;        //直升机的间隔
    public static int showLeftADInterval = 120;        //左侧广告间隔
    public static int ad3timeAddDiaNum = 500;              //开启3倍赠送钻石
    public static int CostDiaRecruit = 100;              //招募消耗钻石
    public static int offlineDiaCost = 1000;              //消耗钻石领取离线奖励
    /// <summary>
    /// These are static, so they are read through the class name, as RuleManager.GetPopupADawardDia
    /// does with popupDiaNum.
    /// </summary>
    public static int popupDiaNum = 200;              //弹窗奖励钻石


    /// <summary>
    /// 跳转到指定机器，到高亮出现的
    /// </summary>
    public int guidJumpToMachine = 11;
    /// <summary>
    /// 跳转到指定停车场的步骤
    /// </summary>
    public int guidJumpToCarPark = 15;
    /// <summary>
    /// 跳转到指定入口指引
    /// </summary>
    public int guidJumpToEnter = 22;
    /// <summary>
    /// 最后引导卖小车的步骤
    /// </summary>
    public int guidFolowSaleCarId = 5;


    /// <summary>
    /// The five step numbers here (12, 18, 24, 29 and 34) all appear in guidnOShowDialogIDList, so
    /// if one of them changes, the list should change with it.
    /// </summary>
    public int upgradeMachineID = 12;
    public int upgradeCarParkID = 18;
    public int upgradeEnterID = 24;
    public int buyMachineID = 29;
    public int buyNewSceneID = 34;
    /// <summary>
    /// Because the constructor is protected, code outside the class and its subclasses cannot call
    /// new; the single instance is reached through ConfigManager.Instance.
    /// </summary>
    protected ConfigManager() { }

    /// <summary>
    /// 初始化配置化数据
    /// </summary>
    public void Init()
    {
        config = EZSingleton<TabToySpace.MelroNia.EZTable>.Instance.GameTable;


        //初始化升级界面数据
        InitUpgradeDict();
    }

    internal TabToySpace.JianZhuData GetJianZhuConfig(string buildName)
    {
        TabToySpace.JianZhuData jiangZhuData = null;
        // When the name is missing, TryGetValue leaves jiangZhuData null, so callers get null
        // rather than an exception.
        config.JianZhuDataBybuildName.TryGetValue(buildName, out jiangZhuData);
        return jiangZhuData;
    }

    /// <summary>
    /// 是否可以点击的升级建筑
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    internal bool CanClickBuildItem(int id)
    {
        // Returns true when id is no larger than the number of upgrade categories; with three
        // categories, ids 1 to 3 give true and 4 gives false.
        return allUpgradeItemData.Count >= id;

    }


    /// <summary>
    /// 初始化升级界面数据
    /// </summary>
    private void InitUpgradeDict()
    {
        Dictionary<int, TabToySpace.UpgradeCanavsConfigData> uiDict = new Dictionary<int, TabToySpace.UpgradeCanavsConfigData>();
        uiDict.Clear();
        foreach (TabToySpace.UpgradeCanavsConfigData item in config.UpgradeCanavsConfigData)
        {
            // Rows of one category must sit next to each other in the table, because a new group
            // starts whenever nameDaLei changes. uiDict[1] supplies the group's key, so every
            // group needs a row with idXL 1. If a category appears again after another one, Add
            // throws on the duplicate key, and a repeated idXL within a group throws the same way.
            if (uiDict.Count > 0 && item.nameDaLei != uiDict[1].nameDaLei)
            {
                allUpgradeItemData.Add(uiDict[1].nameDaLei, uiDict);
                uiDict = new Dictionary<int, TabToySpace.UpgradeCanavsConfigData>();
                uiDict.Clear();
            }
            uiDict.Add(item.idXL, item);
        }
        // Stores the final group, which the loop never flushes. This needs at least one row in the
        // table, because uiDict[1] throws on an empty dictionary.
        allUpgradeItemData.Add(uiDict[1].nameDaLei, uiDict);

    }

    internal TabToySpace.UpgradeCanavsConfigData GetUpgradeItemData(string nameDL, int idXL = 1)
    {
        Dictionary<int, TabToySpace.UpgradeCanavsConfigData> dict;
        allUpgradeItemData.TryGetValue(nameDL, out dict);
        // An unknown category gives null here, and an unknown idXL gives null below.
        if (dict == null) return null;
        TabToySpace.UpgradeCanavsConfigData data;
        dict.TryGetValue(idXL, out data);
        return data;
    }

    internal TabToySpace.UpgradeCanavsConfigData GetUpgradeLastItemData(string nameDL)
    {
        Dictionary<int, TabToySpace.UpgradeCanavsConfigData> dict;
        allUpgradeItemData.TryGetValue(nameDL, out dict);
        if (dict == null) return null;
        TabToySpace.UpgradeCanavsConfigData data;
        // The last row is taken to be the one whose idXL equals the group size, so idXL values
        // must run from 1 to n without gaps.
        dict.TryGetValue(dict.Count, out data);
        if (data.maxLV == -1)
        {
            // The -1 is replaced with 1000 on the cached row object itself, so later lookups of
            // the same row also see 1000.
            data.maxLV = 1000;
        }
        return data;
    }

    internal TabToySpace.PopupData GetPopupData(string type)
    {
        TabToySpace.PopupData popupData = null;
        config.PopupDataBytype.TryGetValue(type, out popupData);
        return popupData;
    }
}
