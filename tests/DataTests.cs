// The data services: the shipped tables through EZTable and ConfigManager, saves through EZSave,
// pooled objects through EZPool.
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using MelroNia;
using TabToySpace;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class DataTests
{
    /// <summary>
    /// Build row i+1 must carry entry i, so the order here is the build order.
    /// </summary>
    static readonly string[] Stations = { "底盘", "轮胎", "车架", "引擎", "内部", "门窗", "涂装", "质量检查", "性能改造" };

    /// <summary>
    /// Each call points GAME_DATA_DIR at a new temporary path, so saves from one test never reach
    /// another.
    /// </summary>
    static void NewWorld()
    {
        StandIn.Reset();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N")));
    }

    [Fact]
    public void ShippedTablesLoadIntoTheGroupsAndIndexesTheScreensRead()
    {
        NewWorld();
        MelroNiaManager.Init();
        ConfigManager.Instance.Init();
        var cm = ConfigManager.Instance;
        var t = cm.config;

        // Nine upgrade groups of 15 tiers, named and numbered as the build rows, led by 底盘.
        Assert.Equal("底盘", t.UpgradeCanavsConfigData[0].nameDaLei);
        Assert.True(cm.CanClickBuildItem(9));
        for (int id = 1; id <= 9; id++)
        {
            var build = t.BuildCanavsConfigDataByid[id];
            Assert.Equal(Stations[id - 1], build.nameK);
            // Parse throws on any cost that is not whole-number text, however many digits it has.
            BigInteger.Parse(build.cost);
            // Tier 1 of a building's upgrade group must carry the build row's id as its group id,
            // which ties the two tables together.
            Assert.Equal(id, cm.GetUpgradeItemData(build.nameK, 1).idDL);
            var last = cm.GetUpgradeLastItemData(build.nameK);
            Assert.Equal(15, last.idXL);
            Assert.Equal(1000, last.maxLV);
        }
        // Every building the screens look up, the second map's row, the car-park limits, the popups.
        foreach (var name in new[] { "入口1", "入口2", "入口3", "入口4", "入口5", "停车场", "更衣室", "休息室1", "休息室2", "休息室3", "休息室4", "健身房1", "健身房2" })
            Assert.NotNull(cm.GetJianZhuConfig(name));
        Assert.True(t.JianZhuDataByidK[5].lineNum > 0);
        foreach (var name in new[] { "停车场", "停车场车流量", "停车场人流量" })
            Assert.True(t.ConfigMaxLvDataBynameK[name].MaxLv > 0);
        Assert.Equal(3, cm.GetPopupData("touzizhe").ID);
        Assert.True(t.ConfigDataByidK[2].val > 0);
        // Recruits of every rarity, two scenes, contiguous tasks and shop rows, a tutorial that ends.
        Assert.All(Enumerable.Range(1, 5), r => Assert.Contains(t.RecuitDataByID.Values, d => d.picBg == r.ToString()));
        // Assert.Equal compares whole sequences, so the scenes must be exactly these two, in this
        // order.
        Assert.Equal(new[] { "GameScene", "india_new" }, t.SceneDataByID.Values.Select(s => s.sceneLevelName));
        // Every id from 1 to the row count must be a key; with 3 rows, ids 1, 2 and 3 must all be
        // present.
        Assert.All(Enumerable.Range(1, t.TaskData.Count), id => Assert.True(t.TaskDataByID.ContainsKey(id)));
        Assert.All(Enumerable.Range(1, t.ShopData.Count), id => Assert.True(t.ShopDataByID.ContainsKey(id)));
        Assert.All(Enumerable.Range(1, t.TalkData.Count), id => Assert.True(t.TalkDataByid.ContainsKey(id)));
        // At least one talk row must end the tutorial.
        Assert.Contains(t.TalkData, d => d.isOver);
        // A text for every key the rows name.
        var keys = t.UpgradeCanavsConfigData.SelectMany(d => new[] { d.biaoti1key, d.biaoti2key, d.miaoshu1key, d.miaoshu2key, d.daleiKey })
            .Concat(t.BuildCanavsConfigData.SelectMany(d => new[] { d.localKey, d.des }))
            .Concat(t.ShopData.SelectMany(d => new[] { d.NameKey, d.Deskey }))
            .Concat(t.RecuitData.SelectMany(d => new[] { d.NameKey, d.DesKey, d.Des2Key }))
            .Concat(t.SceneData.SelectMany(d => new[] { d.sceneName, d.des, d.DesTop }))
            .Concat(t.TaskData.SelectMany(d => new[] { d.titleKey, d.desKey }))
            .Concat(t.PopupData.SelectMany(d => new[] { d.titleKey, d.desKey }))
            .Concat(t.TalkData.Select(d => d.localKey)).Append(LocalEnum.GuidTalkerName);
        // The key is passed as the failure message, so a failing run names the missing key.
        Assert.All(keys, k => Assert.True(t.LocalizationDataBybtnKey.ContainsKey(k), k.ToString()));
    }

    [Fact]
    public void SaveRoundTripsWithItsDictionariesAndWithoutGrowingLists()
    {
        NewWorld();
        // The record store is set up under the name qcdh before any load or save.
        EZSave.Instance.InitRecord("qcdh");
        // Nothing has been saved yet, so loading an unknown key gives null.
        Assert.Null(EZSave.Instance.LoadRecord<SaveSceneDomain>("king123"));

        var save = new SaveSceneDomain { sceneNum = 2 };
        var game = new GameDataDomain();
        // A 30-digit amount, far beyond long, checks that money survives as exact text.
        game.currency.money = "123456789012345678901234567890";
        game.recruitDict[RecruitItemTypeEnum.Move] = new RecruitDomain { idK = 7, effectVal = 0.25f };
        save.sceneDomainDict[1] = game;
        // A second, default scene means both keys, 1 and 2, must come back.
        save.sceneDomainDict[2] = new GameDataDomain();
        EZSave.Instance.SaveRecord("king123", save);

        // InitRecord runs again before the load, as it would at a new start.
        EZSave.Instance.InitRecord("qcdh");
        var back = EZSave.Instance.LoadRecord<SaveSceneDomain>("king123");
        Assert.Equal(2, back.sceneNum);
        // The keys are sorted first, so dictionary order plays no part in the check.
        Assert.Equal(new[] { 1, 2 }, back.sceneDomainDict.Keys.OrderBy(k => k));
        var g = back.sceneDomainDict[1];
        Assert.Equal(game.currency.money, g.currency.money);
        Assert.Equal(7, g.recruitDict[RecruitItemTypeEnum.Move].idK);
        // Equal counts show that loading does not append to lists that a new GameDataDomain
        // already fills.
        Assert.Equal(game.rukouList.Count, g.rukouList.Count);
        Assert.Equal(game.taskIDDoneNoGet, g.taskIDDoneNoGet);
        Assert.Equal(game.buildDict.Keys, g.buildDict.Keys);
    }

    [Fact]
    public void PoolHandsBackAReturnedObject()
    {
        NewWorld();
        var prefab = new GameObject("Fx");
        EZPool.Instance.Regist("Fx", prefab, 1, true);
        var first = EZPool.Instance.Create("Fx");
        first.SetActive(true);
        // Destory hands the object back to the pool, which deactivates it.
        EZPool.Instance.Destory(first);
        Assert.False(first.activeSelf);
        // The first Create after a return gives back that same object; the next one, with none
        // free, is a different object.
        Assert.Same(first, EZPool.Instance.Create("Fx"));
        Assert.NotSame(first, EZPool.Instance.Create("Fx"));
    }
}
