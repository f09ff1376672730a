/*
 * Collects static formulas that turn config rows and levels into costs, production times,
 * capacities and rewards. Most results come from config values combined with a power curve or a
 * linear step in the level. The upgrade-canvas formulas replace the level with minLV when the
 * row's maxLV is -1. A few methods read ConfigManager for related rows, or GlobalData for money
 * and totals, and SaleMyCar also changes GlobalData's money. Float results are cast to BigInteger,
 * which truncates toward zero and keeps only the float's precision.
 */
using TabToySpace;

public class RuleManager
{


    #region 算辩解增加的攻速度

    /// <summary>
    /// 计算生产小车的时间
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="data"></param>
    /// <param name="dataFrist"></param>
    /// <returns></returns>
    public static int GetUpgradeCanavsCarMakeTime(int lv, UpgradeCanavsConfigData data, UpgradeCanavsConfigData dataFrist)
    {
        // The maxLV check is made on data, but the speed values come from dataFrist, the
        // category's first row.
        if (data.maxLV == -1)
        {
            lv = data.minLV;
        }

        //计算小车生产时间
        float speedGX = dataFrist.value8 - dataFrist.value9 * (lv - 1);

        // Speed is value8 - value9*(lv-1), and the time is 60 divided by it, truncated. For
        // example, value8 2, value9 0.1 and lv 3 give 1.8, and 60/1.8 gives 33. The speed must
        // stay above zero for a meaningful result.
        return (int)(60 / speedGX);

    }

    public static System.Numerics.BigInteger GetUpgradeCanavsDanJian(int lv,
        UpgradeCanavsConfigData dataC)
    {
        if (dataC.maxLV == -1)
        {
            lv = dataC.minLV;
        }
        //获取培训师加成的效果
        float up = 1;
        // up multiplies (value10 + 1) over rows 1..idXL of the same category, including this row,
        // so every id in that range must exist or the lookup returns null.
        for (int id = dataC.idXL, i = 1; i <= id; i++)
        {
            UpgradeCanavsConfigData dataPX = ConfigManager.Instance
                .GetUpgradeItemData(dataC.nameDaLei, i);
            up *= (dataPX.value10 + 1);
        }
        // For example, rows with value10 0.5 and 1 give up = 1.5 × 2 = 3, and value2 10, value3 2
        // and lv 4 give a base of 16, so the result is 48.
        return (System.Numerics.BigInteger)((dataC.value2 + dataC.value3 * (lv - 1)) * up);
    }

    /// <summary>
    /// 出售自己的车
    /// </summary>
    /// <param name="gongXu"></param>
    /// <returns></returns>
    public static string SaleMyCar(ProgressSpeedInSall gongXu)
    {
        int gongXuIndex = System.Convert.ToInt32(gongXu);
        // Index 0 returns "0" without touching money; any other index adds the sale money before
        // MadePart is recorded.
        if (gongXuIndex == 0)
            return "0";
        else
        {
            System.Numerics.BigInteger zengliang = GlobalData.Instance.GetSaleMoney(gongXuIndex);
            GlobalData.Instance.AddMoneyK(zengliang);
            // The returned string is the formatted amount that was just added.
            string outStr = EZNumber.serializeNumber(zengliang);
            GlobalData.Instance.MadePart(gongXuIndex);
            return outStr;
        }
    }

    /// <summary>
    /// 计算钻石招募的费用
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static System.Numerics.BigInteger GetRecruitCostByDia(RecuitData data)
    {
        // For example, ID 2 costs 3000; the int product is converted to BigInteger on return.
        return (data.ID + 1) * 1000;
    }

    internal static int GetSceneChangeCostByCoin(SceneData data)
    {
        return (data.ID + 1) * 1000;
    }

    /// <summary>
    /// 计算商店购买所花的钻石
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int GetShopCostByDia(ShopData data)
    {
        // The price is 100 whatever the shop row holds.
        return 100;
    }



    /// <summary>
    /// 升级建筑的费用
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="dataC"></param>
    /// <returns></returns>
    public static float GetUpgradeCanavLVCost(int lv, UpgradeCanavsConfigData dataC, UpgradeCanavsConfigData dataFrist)
    {
        // The cost grows 2% per level: value1 100 at lv 11 gives about 121.9. Unlike
        // GetUpgradeCanavLVCost2, no minLV substitution is made here.
        return dataFrist.value1 * UnityEngine.Mathf.Pow(1.02f, lv - 1);
    }
    public static System.Numerics.BigInteger GetUpgradeCanavLVCost2(int lv, UpgradeCanavsConfigData dataC, UpgradeCanavsConfigData dataFrist)
    {
        if (dataC.maxLV == -1)
        {
            lv = dataC.minLV;
        }
        // This is the same curve, cast to BigInteger, so 121.9 becomes 121.
        return (System.Numerics.BigInteger)(dataFrist.value1 * UnityEngine.Mathf.Pow(1.02f, (lv - 1)));
    }

    /// <summary>
    /// 升级建筑的生产速度
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="dataC"></param>
    /// <param name="dataFrist"></param>
    /// <returns></returns>
    public static float GetUpgradeCanavGengxiSpeed(int lv,
        UpgradeCanavsConfigData dataC, UpgradeCanavsConfigData dataFrist)
    {
        if (dataC.maxLV == -1)
        {
            lv = dataC.minLV;
        }
        // This is the same speed expression that GetUpgradeCanavsCarMakeTime divides 60 by.
        return dataFrist.value8 - dataFrist.value9 * (lv - 1);
    }
    /// <summary>
    /// 购买流水线的费用
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="dataC"></param>
    /// <param name="dataFrist"></param>
    /// <returns></returns>
    public static System.Numerics.BigInteger GetUpgradeCanavBuyCost(int lv,
        UpgradeCanavsConfigData dataC, UpgradeCanavsConfigData dataFrist)
    {
        // Each extra level multiplies the cost by 1000: lv 3 gives value4 × 1,000,000. For large
        // lv the float exceeds its range, and casting infinity to BigInteger throws
        // OverflowException.
        return (System.Numerics.BigInteger)(dataFrist.value4 * UnityEngine.Mathf.Pow(1000, lv - 1));
    }

    /// <summary>
    /// 升级软件的费用
    /// </summary>
    /// <param name="lv"></param>
    /// <param name="dataC"></param>
    /// <param name="dataFrist"></param>
    /// <returns></returns>
    public static System.Numerics.BigInteger GetUpgradeCanavRJCost(int lv,
        UpgradeCanavsConfigData dataC, UpgradeCanavsConfigData dataFrist)
    {
        // Each level multiplies the cost by 10: lv 4 gives value7 × 1000.
        return (System.Numerics.BigInteger)(dataFrist.value7 * UnityEngine.Mathf.Pow(10, lv - 1));
    }

    internal static float GetGYSUpgradeCost(int lv)
    {
        // Linear: lv 2 costs 500.
        return lv * 100 + 300;
    }

    internal static System.Numerics.BigInteger GetPopupADawardCoin(PopupData datac)
    {
        // The int overload of Random.Range excludes its maximum, so the multiplier is 10 to 15.
        int multi = UnityEngine.Random.Range(10, 16);
        return GlobalData.Instance.GetValueForAllGongXu() * multi;
    }

    internal static int GetPopupADawardDia(PopupData datac)
    {
        // Returns the shared static value, 200 unless it is changed elsewhere.
        return ConfigManager.popupDiaNum;
    }

    internal static float GetGYSHaveBox(int lv)
    {
        return lv * 8;
    }

    /// <summary>
    /// 消耗钻石获取3倍的离线奖励
    /// </summary>
    /// <param name="numReward"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetOfflineDiamondReward(System.Numerics.BigInteger numReward)
    {
        // Triple the base reward, compared with double for the ad route below.
        return numReward * 3;
    }

    /// <summary>
    /// 计算广告离线收益
    /// </summary>
    /// <param name="numReward"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetOfflineADreward(System.Numerics.BigInteger numReward)
    {
        return numReward * 2;
    }

    /// <summary>
    /// 获取离线奖励的货币数量                                 
    /// </summary>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetOfflineReward(long offlineInterval)
    {
        // The reward is the interval times the summed price of all bought machines; any cap on the
        // interval has to be applied before this call.
        return offlineInterval * GlobalData.Instance.GetAllBuyedMachinePriceSum();
    }

    /// <summary>
    /// 获取护卫队升级费用
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetRestUpgradeCost(JianZhuData datac, int lv)
    {
        // Cost grows by a factor of 1.91 per level: lv 3 gives value2 × 3.6481.
        return (System.Numerics.BigInteger)(datac.value2 * UnityEngine.Mathf.Pow(1.91f, (lv - 1)));
    }
  /// <summary>
  /// 获取护卫队购买费用
  /// </summary>
  /// <param name="datac"></param>
  /// <param name="shouhujiNum"></param>
  /// <returns></returns>
    internal static System.Numerics.BigInteger GetRestBuyCost(JianZhuData datac, int shouhujiNum)
    {
        // The price multiplies by 10 for each one already owned: with a count of 0 the price is
        // value4.
        return (System.Numerics.BigInteger)(datac.value4 * UnityEngine.Mathf.Pow(10, shouhujiNum));
    }
    /// <summary>
    /// 获取护卫队生产线费用
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetRestLineCost(JianZhuData datac, int lv)
    {
        // Linear: lv 1 costs 600.
        return lv * 100 + 500;
    }

    #region 仓库
 
    /// <summary>
    /// 升级办公室仓库
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetGymUpgradeCost(JianZhuData datac, int lv)
    {
        // Same curve as GetRestUpgradeCost.
        return (System.Numerics.BigInteger)(datac.value2 * UnityEngine.Mathf.Pow(1.91f, (lv - 1)));
    }
    /// <summary>
    /// 办公室购买费
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="shouhujiNum"></param>
    /// <returns></returns>
    internal static float GetRestUpgradeBuy(JianZhuData datac, int shouhujiNum)
    {
        // Same number as GetGymBuy but kept as a float; Floor and the BigInteger cast agree for
        // positive values.
        return (float)System.Math.Floor(datac.value4 * UnityEngine.Mathf.Pow(10, (shouhujiNum)));
    }
    internal static System.Numerics.BigInteger GetGymBuy(JianZhuData datac, int shouhujiNum)
    {
        return (System.Numerics.BigInteger)(datac.value4 * UnityEngine.Mathf.Pow(10, shouhujiNum));
    }


    #endregion

    #region 停车场
    /// <summary>
    /// 停车场入口工作时间
    /// </summary>
    /// <param name="lvPark"></param>
    /// <returns></returns>
    internal static float GetTCCEnterTime(int lvPark)
    {
        // Linear: lvPark 5 gives 11.
        return 3 + lvPark * 1.6f;
    }
    /// <summary>
    /// 停车场入口员工工作
    /// </summary>
    /// <param name="lvEnterPark"></param>
    /// <returns></returns>
    internal static float GetTCCWorkerTime(int lvEnterPark)
    {
        // Linear: lvEnterPark 5 gives 10.5.
        return 2 + lvEnterPark * 1.7f;
    }
    /// <summary>
    /// 停车场可容纳小汽车数量
    /// </summary>
    /// <param name="lvPark"></param>
    /// <returns></returns>
    internal static  int GetTCCTCW(int lvPark)
    {
        // Six places per level: level 3 holds 18 cars.
        return lvPark * 6;
    }

    #endregion


    #region 护卫队

    /// <summary>
    /// 护卫队升级一条线的费用
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static float GetRestUpgradeLine(JianZhuData datac, int lv)
    {
        // Linear: lv 2 gives 1200, the same as the office line below.
        return lv * 100 + 1000;
    }


    /// <summary>
    /// 办公室升级一条线
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static float GetGymUpgradeLine(JianZhuData datac, int lv)
    {
        return lv * 100 + 1000;
    }
    #endregion




    /// <summary>
    /// 根据数据计算下一次升级奖励的百分比
    /// </summary>
    /// <param name="dataC"></param>
    /// <returns></returns>
    public static float GetUpgradeCanavsNextLevelGet(UpgradeCanavsConfigData dataC)
    {
        int nextIdXL = dataC.idXL;
        // The next idXL stops at 15, so a row already at 15 reports its own bonus.
        if (dataC.idXL + 1 <= 15)
        {
            nextIdXL = dataC.idXL + 1;
        }

        // value10 is turned into a percentage, so 0.25 shows as 25; the target row must exist in
        // the category or the lookup is null.
        return (ConfigManager.Instance.GetUpgradeItemData(dataC.nameDaLei, nextIdXL).value10) * 100;
    }

    /// <summary>
    /// 计算停车场升级费用
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetTCCUpgradeTccCost(JianZhuData datac, int lv)
    {
        // Cost multiplies by 20.1 per level: lv 2 costs 2010.
        return (System.Numerics.BigInteger)(100 * UnityEngine.Mathf.Pow(20.1f, (lv - 1)));
    }
    /// <summary>
    /// 计算入口升级费
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetRuKouUpgradeCost(JianZhuData datac, int lv)
    {
        // Cost multiplies by 1.565 per level from value2.
        return (System.Numerics.BigInteger)(datac.value2 * UnityEngine.Mathf.Pow(1.565f, (lv - 1)));
    }

    internal static System.Numerics.BigInteger GetRuKouBuyCost(JianZhuData datac, int lv)
    {
        // The price is value1 truncated to a whole number.
        return (System.Numerics.BigInteger)(datac.value1);
    }

    /// <summary>
    /// 计算入口开启线路的数量
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public static int GetRuKouLineNumMax(int lv)
    {
  
        // The count starts at 5, matching rukouNumMax, and truncation delays growth: lv 4 gives
        // 5.921, which truncates to 5, while lv 5 gives 6.228, which truncates to 6.
        return (int)(5 + (lv - 1)*0.307f);
    }

    /// <summary>
    /// 计算入口升级每条线数量
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetTCCUpgradeEnterCost(JianZhuData datac, int lv)
    {
        // Cost multiplies by 4.2 per level: lv 2 costs 420.
        return (System.Numerics.BigInteger)(100 * UnityEngine.Mathf.Pow(4.2f, (lv - 1)));
    }
    /// <summary>
    /// 计算停车场入口工人的费用
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetTCCUpgradeEnterWokerCost(JianZhuData datac, int lv)
    {
        // Cost multiplies by 3.5 per level: lv 2 costs 350.
        return (System.Numerics.BigInteger)(100 * UnityEngine.Mathf.Pow(3.5f, (lv - 1)));
    }
    /// <summary>
    /// 计算工厂升级费
    /// </summary>
    /// <param name="datac"></param>
    /// <param name="lv"></param>
    /// <returns></returns>
    internal static System.Numerics.BigInteger GetGYSLevelUpCost(JianZhuData datac, int lv)
    {
        // Cost multiplies by 2.25 per level: lv 3 gives 506.25, which truncates to 506.
        return (System.Numerics.BigInteger)(100 * UnityEngine.Mathf.Pow(2.25f, (lv - 1)));
    }

    internal static string MachineGet(UpgradeCanavsConfigData objC, int lv)
    {
        // This formula uses lv directly rather than lv-1: value1 10, value2 2, value3 1.5 and lv 3
        // give 24, returned as text.
        return ((objC.value1 + objC.value2 * lv) * objC.value3).ToString();
    }


    #endregion



}
