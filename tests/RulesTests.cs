// The cost formulas and the task checks that the upgrade, shop and task screens rest on.
using TabToySpace;
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void CostFormulasFollowTheLevel()
    {
        var first = new UpgradeCanavsConfigData { value1 = 100, value4 = 50, value7 = 20 };
        var row = new UpgradeCanavsConfigData { minLV = 1, maxLV = 10 };
        var lastRow = new UpgradeCanavsConfigData { minLV = 1, maxLV = -1 };

        // Upgrades grow by 2% a level; the last row of a group (maxLV -1) stays at its minLV.
        Assert.Equal(104, (int)RuleManager.GetUpgradeCanavLVCost2(3, row, first));
        Assert.Equal(100, (int)RuleManager.GetUpgradeCanavLVCost2(3, lastRow, first));
        // A new line costs 1000 times the one before, software 10 times.
        Assert.Equal(50000, (int)RuleManager.GetUpgradeCanavBuyCost(2, row, first));
        Assert.Equal(2000, (int)RuleManager.GetUpgradeCanavRJCost(3, row, first));
        Assert.Equal(8, RuleManager.GetRuKouLineNumMax(11));
        // A car that has passed no station sells for nothing.
        Assert.Equal("0", RuleManager.SaleMyCar(ProgressSpeedInSall.Link_1));
        // The rest room's seventh unit from a base of 500 costs 5 billion, past what an int holds.
        Assert.Equal(5e9f, RuleManager.GetRestUpgradeBuy(new JianZhuData { value4 = 500 }, 7));
    }

    [Fact]
    public void TasksAreDoneWhenTheSaveReachesTheirNumber()
    {
        StandIn.Reset();
        new GameObject("GlobalData").AddComponent<GlobalData>();
        var save = GlobalData.Instance.saveDomain = new GameDataDomain();
        float progress = 0;

        var park = new TaskData { TaskType = "升级", TaskObj = "停车场", TaskNum = 4 };
        save.parkLot.lvPark = 2;
        Assert.False(TaskManager.IsDone(park, ref progress));
        Assert.Equal(0.5f, progress);
        save.parkLot.lvPark = 4;
        Assert.True(TaskManager.IsDone(park, ref progress));
        Assert.Equal(1f, progress);

        var make = new TaskData { TaskType = "生产", TaskDes = "生产10个底盘", TaskNum = 10 };
        save.upgradeDict[1].madeNum = 3;
        Assert.False(TaskManager.IsDone(make, ref progress));
        Assert.Equal(0.3f, progress, 3);
        // A part line not bought yet has made nothing.
        make.TaskDes = "生产10个轮胎";
        Assert.False(TaskManager.IsDone(make, ref progress));
        Assert.Equal(0f, progress);

        // A gym task reads the gym's level, not the lounge's.
        var gym = new TaskData { TaskType = "升级", TaskObj = "健身房", TaskDes = "把健身房1升到3级", TaskNum = 3 };
        save.gymRoomDict[1].lv = 3;
        Assert.True(TaskManager.IsDone(gym, ref progress));

        Assert.False(TaskManager.IsDone(new TaskData { TaskType = "其他" }, ref progress));
    }
}
