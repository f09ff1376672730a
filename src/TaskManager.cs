/*
 * Decides whether a configured task is complete and reports progress from 0 to 1 through the ref
 * parameter sVal. IsDone dispatches on TaskType to DealBuild, DealLevelUp or DealMake. Each of
 * these picks its target by searching TaskDes or TaskObj for keyword substrings, then reads
 * current counts and levels from GlobalData.Instance.saveDomain. The keyword tests run in a fixed
 * order and the first match wins, so a text holding two keywords is judged by the earlier test.
 * Every path that returns true sets sVal to 1, but some false paths leave sVal as the caller
 * passed it.
 */
using UnityEngine;using MelroNia;
using TabToySpace;


public class TaskManager
{
    // 静态方法判断任务是否完成
    public static bool IsDone(TaskData data,ref float sVal)
    {
        // TaskType must equal one of "建造" (build), "升级" (upgrade) or "生产" (produce) exactly. Any
        // other value returns false and leaves sVal untouched.
        switch (data.TaskType)
        {
            case "建造":
                return DealBuild(data,ref  sVal);
            case "升级":
                return DealLevelUp(data, ref sVal);
                case "生产":
                return DealMake(data,ref sVal);

        }

        return false;
    }

    /// <summary>
    /// Maps the part keyword in TaskDes to an upgradeDict key: tire 2, chassis 1, frame 3, engine
    /// 4, interior 5, doors and windows 6, paint 7, quality check 8, performance 9. Tire is tested
    /// first, so a text naming both tire and chassis counts as tire.
    /// </summary>
    private static bool DealMake(TaskData data,ref float sVal)
    {
        if (data.TaskDes.LastIndexOf("轮胎") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 2);
        }
        if (data.TaskDes.LastIndexOf("底盘") != -1)
        {
            return  MakeUpgradeItem(data.TaskNum, ref sVal,1);
        }
        if (data.TaskDes.LastIndexOf("车架") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 3);
        }
        if (data.TaskDes.LastIndexOf("引擎") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 4);
        }
        if (data.TaskDes.LastIndexOf("内部") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 5);
        }
        if (data.TaskDes.LastIndexOf("门窗") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 6);
        }
        if (data.TaskDes.LastIndexOf("涂装") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 7);
        }
        if (data.TaskDes.LastIndexOf("质量检查") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 8);
        }
        if (data.TaskDes.LastIndexOf("性能改造") != -1)
        {
            return MakeUpgradeItem(data.TaskNum, ref sVal, 9);
        }
        // A description with none of the keywords gives false and leaves sVal unchanged.
        return false;
    }

    /// <summary>
    /// Compares the produced count madeNum of the part under key indexK with the target taskNum. A
    /// missing part gives sVal 0. If taskNum is 0 and madeNum is not negative, the first test
    /// already succeeds, so the division below is never reached with a zero divisor.
    /// </summary>
    private static bool MakeUpgradeItem(int taskNum, ref float sVal,int indexK)
    {
        ItemUpgradeUIDomain itemDomain = null;
        GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(indexK, out itemDomain);
        if (itemDomain == null)
        {
            sVal = 0;
            return false;
        }
        if (taskNum <= itemDomain.madeNum)
        {
            sVal = 1;
            return true;
        }

        // Partial progress is a ratio: madeNum 3 with taskNum 10 gives sVal 0.3. The 1f factor
        // keeps the division in floating point, so the result is not 0.
        sVal = itemDomain.madeNum * 1f / taskNum;
        return false;
    }

    /// <summary>
    /// Looks for the upgrade target in TaskObj in this order: parking lot, rest room, gym,
    /// entrance, changing room, then the nine car parts. A "的" (possessive) in the text selects an
    /// attribute of the building instead of its own level.
    /// </summary>
    private static bool DealLevelUp(TaskData data, ref float sVal)
    {
        if (data.TaskObj.LastIndexOf("停车场") != -1)
        {
            
            // With "的", only "车流量" (traffic flow, read from lvEnter) is handled. Any other
            // attribute falls out of this block and continues to the later keyword tests.
            if (data.TaskObj.LastIndexOf("的") != -1)
            {
                if (data.TaskObj.LastIndexOf("车流量") != -1)
                {
                    float originV = GlobalData.Instance.saveDomain.parkLot.lvEnter;
                    if (originV >= data.TaskNum)
                    {
                        sVal = 1;
                        return true;
                    }
                    sVal = (originV) * 1f / data.TaskNum;
                    return false;
                }
                
            }
            else
            {
                // Without "的", the parking lot level lvPark is compared: lvPark 4 against TaskNum
                // 5 gives 0.8.
                float originV = GlobalData.Instance.saveDomain.parkLot.lvPark;
                if(originV >= data.TaskNum )
                {
                    sVal = 1;
                    return true;
                }
                sVal = (originV*1f) / data.TaskNum;
                return false;
            }
        }

        if (data.TaskObj.LastIndexOf("休息室") != -1)
        {
            // The room number comes from the first of the digits 1, 2, 3 found in TaskDes, tested
            // in that order. If none is found, id 0 is looked up.
            int roomId = 0;
            if (data.TaskDes.IndexOf("1")!=-1)
            {
                roomId = 1;
            }
           else if (data.TaskDes.IndexOf("2")!=-1)
            {
                roomId = 2;
            }
            else if (data.TaskDes.IndexOf("3")!=-1)
            {
                roomId = 3;
            }
            RestUIDomain domain = null;
            GlobalData.Instance.saveDomain.restRoomDict.TryGetValue(roomId, out domain);
            // A room missing from the dictionary logs an error and returns false without setting
            // sVal.
            if (domain == null)
            {
                Debug.LogError("任务-没有找见你要升级的休息室："+roomId);
                return false;
            }
            if (data.TaskObj.LastIndexOf("的") != -1)
            {
                // "最大队列" (max queue) measures the room's lineNum. Any other attribute after "的"
                // falls through to the later tests.
                if (data.TaskObj.LastIndexOf("最大队列") != -1)
                {
                    float originV = domain.lineNum;
                    if (originV >= data.TaskNum)
                    {
                        sVal = 1;
                        return true;
                    }
                    sVal = (originV) * 1f / data.TaskNum;
                    return false;
                }

            }
            else
            {
                // Without "的", the room level lv is measured; lv 2 against TaskNum 4 gives 0.5.
                float originV = domain.lv;
                if (originV >= data.TaskNum)
                {
                    sVal = 1;
                    return true;
                }
                sVal = (originV * 1f) / data.TaskNum;
                return false;
            }
        }

        // Same rules as the rest room branch above, but reads gymRoomDict, which also holds
        // RestUIDomain entries.
        if (data.TaskObj.LastIndexOf("健身房") != -1)
        {
            int roomId = 0;
            if (data.TaskDes.IndexOf("1") != -1)
            {
                roomId = 1;
            }
            else if (data.TaskDes.IndexOf("2") != -1)
            {
                roomId = 2;
            }
            else if (data.TaskDes.IndexOf("3") != -1)
            {
                roomId = 3;
            }
           
            RestUIDomain domain = null;
            GlobalData.Instance.saveDomain.gymRoomDict.TryGetValue(roomId, out domain);
            if (domain == null)
            {
                Debug.LogError("任务-没有找见你要升级的健身房：" + roomId);
                return false;
            }
            if (data.TaskObj.LastIndexOf("的") != -1)
            {
                if (data.TaskObj.LastIndexOf("最大队列") != -1)
                {
                    float originV = domain.lineNum;
                    if (originV >= data.TaskNum)
                    {
                        sVal = 1;
                        return true;
                    }
                    sVal = (originV) * 1f / data.TaskNum;
                    return false;
                }

            }
            else
            {
                float originV = domain.lv;
                if (originV >= data.TaskNum)
                {
                    sVal = 1;
                    return true;
                }
                sVal = (originV * 1f) / data.TaskNum;
                return false;
            }
        }

        if (data.TaskObj.LastIndexOf("入口") != -1)
        {
            // Digits are tested in the order 4, 2, 3, 5, so a text holding both 4 and 2 picks 4. A
            // text with only "1", or with no digit, keeps index 0.
            int index = 0;
            if (data.TaskDes.IndexOf("4") != -1)
            {
                index = 4;
            }else if (data.TaskDes.IndexOf("2") != -1)
            {
                index = 2;
            }
            else if (data.TaskDes.IndexOf("3") != -1)
            {
                index = 3;
            }
            else if (data.TaskDes.IndexOf("5") != -1)
            {
                index = 5;
            }
            // The number is used as a position in rukouList, not as a key.
            ItemRukouDomain domain =GlobalData.Instance.saveDomain.rukouList[index];
            if (domain == null)
            {
                Debug.LogError("任务-没有找见你要升级的入口："+index);
                return false;
            }
            float originV = domain.lv;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }

        if (data.TaskObj.LastIndexOf("更衣室") != -1)
        {
            // Always reads key 1 of gysRoomDict, whatever the task text says.
            GYSUIDomain domain = GlobalData.Instance.saveDomain.gysRoomDict[1];
            if (domain == null)
            {
                Debug.LogError("任务-没有找见你要升级的更衣室");
                return false;
            }
            float originV = domain.lv;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }

        // Each of the nine part branches compares that part's lvPart with TaskNum, using the same
        // keys as DealMake. A part missing from upgradeDict returns false with sVal unchanged.
        if (data.TaskObj.LastIndexOf("底盘") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(1, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("轮胎") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(2, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("车架") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(3, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("引擎") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(4, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("内部") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(5, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("门窗") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(6, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("涂装") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(7, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("质量检查") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(8, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }
        if (data.TaskObj.LastIndexOf("性能改造") != -1)
        {
            ItemUpgradeUIDomain itemDomain = null;
            GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(9, out itemDomain);
            if (itemDomain == null)
            {
                return false;
            }
            float originV = itemDomain.lvPart;
            if (originV >= data.TaskNum)
            {
                sVal = 1;
                return true;
            }
            sVal = (originV * 1f) / data.TaskNum;
            return false;
        }

        // No matching keyword means the task is never complete, and sVal keeps the caller's value.
        return false;
    }

    /// <summary>
    /// A part build task counts as done as soon as the part has an entry in upgradeDict. Rest room
    /// and entrance texts go to checks that count built units instead.
    /// </summary>
    private static bool DealBuild(TaskData data, ref float sVal)
    {
        if (data.TaskDes.LastIndexOf("轮胎") != -1)
        {
            return BuildUpgradeItem(ref sVal, 2);
        }
        if (data.TaskDes.LastIndexOf("车架") != -1)
        {
            return BuildUpgradeItem(ref sVal, 3);
        }
        if (data.TaskDes.LastIndexOf("引擎") != -1)
        {
            return BuildUpgradeItem(ref sVal, 4);
        }
        if (data.TaskDes.LastIndexOf("内部") != -1)
        {
            return BuildUpgradeItem(ref sVal, 5);
        }
        if (data.TaskDes.LastIndexOf("门窗") != -1)
        {
            return BuildUpgradeItem(ref sVal, 6);
        }
        if (data.TaskDes.LastIndexOf("涂装") != -1)
        {
            return BuildUpgradeItem(ref sVal, 7);
        }
        if (data.TaskDes.LastIndexOf("质量检查") != -1)
        {
            return BuildUpgradeItem(ref sVal, 8);
        }
        if (data.TaskDes.LastIndexOf("性能改造") != -1)
        {
            return BuildUpgradeItem(ref sVal, 9);
        }
        if (data.TaskDes.LastIndexOf("休息室") != -1)
        {
            return BuildRest(data.TaskDes,ref sVal);
        }
        if (data.TaskDes.LastIndexOf("入口") != -1)
        {
            return BuildRuKou(data.TaskDes, ref sVal);
        }
        return false;
        }

        /// <summary>
        /// The first of the digits 1 to 5 found in the text is the number of entrances required. A
        /// text with "3" needs three bought entrances.
        /// </summary>
        private static bool BuildRuKou(string des,ref float sVal)
    {
        if (des.LastIndexOf("1") != -1)
        {
            return RuKou(1, ref sVal);
        }
        if (des.LastIndexOf("2") != -1)
        {
            return RuKou(2, ref sVal);
        }
        if (des.LastIndexOf("3") != -1)
        {
            return RuKou(3, ref sVal);
        }
        if (des.LastIndexOf("4") != -1)
        {
            return RuKou(4, ref sVal);
        }
        if (des.LastIndexOf("5") != -1)
        {
            return RuKou(5, ref sVal);
        }
        return false;
    }

    /// <summary>
    /// Counts entries whose isSHowBtnBuy is false as bought. With 2 bought and needCount 3, sVal
    /// becomes about 0.667 and the result is false.
    /// </summary>
    private static bool RuKou(int needCount, ref float sVal)
    {
        int boughtCount = 0;
        for (int i = 0; i < GlobalData.Instance.saveDomain.rukouList.Count; i++)
        {
            if (!GlobalData.Instance.saveDomain.rukouList[i].isSHowBtnBuy)
                boughtCount += 1;
        }
        if (boughtCount < needCount)
        {
            sVal = boughtCount * 1f / needCount;
            return false;
        }
        sVal = 1;
        return true;
    }

    /// <summary>
    /// Counts rest rooms whose shouHJNum is above 0 as built, then takes the required count from
    /// the first of the digits 1, 2, 3 found in the text. Unlike the other checks, progress is all
    /// or nothing: sVal is 0 or 1. A null dictionary, or a text with none of the three digits,
    /// returns false with sVal unchanged.
    /// </summary>
    static bool BuildRest(string des,ref float sVal)
    {
        int builtCount = 0;
        if (GlobalData.Instance.saveDomain.restRoomDict == null)
        {
            return false;
        }
        foreach (var item in GlobalData.Instance.saveDomain.restRoomDict.Values)
        {
            if (item.shouHJNum> 0)
            {
                builtCount++;
            }
        }

        if (des.LastIndexOf("1") != -1)
        {
            if (builtCount < 1)
            {
                sVal = 0;
                return false;
            }
            sVal = 1;
            return true;
        }
        if (des.LastIndexOf("2") != -1)
        {
            if (builtCount < 2)
            {
                sVal = 0;
                return false;
            }
            sVal = 1;
            return true;
        }
        if (des.LastIndexOf("3") != -1)
        {
            if (builtCount < 3)
            {
                sVal = 0;
                return false;
            }
            sVal = 1;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The only test is whether upgradeDict has the key, so sVal is either 0 or 1.
    /// </summary>
    private static bool BuildUpgradeItem(ref float sVal, int indexK)
    {
        ItemUpgradeUIDomain itemDomain = null;
        GlobalData.Instance.saveDomain.upgradeDict.TryGetValue(indexK, out itemDomain);
        if (itemDomain == null)
        {
            sVal = 0;
            return false;
        }
        sVal = 1;
        return true;
    }
}
