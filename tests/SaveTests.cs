// Jobs 1.3 (load the save and rebuild the world), 1.4 (autosave), 1.5 (offline earnings), 1.6 (boosts tick down, offline catch-up).
using System.Linq;
using MelroNia;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact builds a save record, boots the game on it or plays a fresh one, then checks the
/// rebuilt world, the live save or the record read back from disk; Played and BootOn also serve
/// other test classes.
/// </summary>
public class SaveTests
{
    // A scene-1 save past the tutorial.
    internal static GameDataDomain Played(string money = "777")
    {
        // A fresh record marked past the tutorial, its money held as a decimal string.
        var d = new GameDataDomain();
        d.guidDomain.isOverGuid = true;
        d.currency.money = money;
        return d;
    }

    // Starts the game as Play.Boot does, on a save folder that already holds this record.
    internal static void BootOn(params GameDataDomain[] scenes) => BootOn(1, scenes);

    /// <summary>
    /// The game boots first and the record is written before any run, so the loading scene reads it
    /// during the ten seconds of run; scenes[0] goes under key 1, and sceneNum picks which map
    /// loads.
    /// </summary>
    internal static void BootOn(int sceneNum, params GameDataDomain[] scenes)
    {
        Play.Boot();
        var save = new SaveSceneDomain { sceneNum = sceneNum };
        for (int i = 0; i < scenes.Length; i++) save.sceneDomainDict[i + 1] = scenes[i];
        // InitRecord comes before each save or load, here and in OnDisk, on the same record name.
        EZSave.Instance.InitRecord("qcdh");
        EZSave.Instance.SaveRecord("king123", save);
        Play.Do("run 10");
    }

    static GameDataDomain OnDisk()
    {
        EZSave.Instance.InitRecord("qcdh");
        // Only scene 1's record is read back.
        return EZSave.Instance.LoadRecord<SaveSceneDomain>("king123").sceneDomainDict[1];
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object under an inactive parent counts as not shown.
    /// </summary>
    static bool Active(string name) => StandIn.AllObjects.Any(g => g.name == name && g.activeInHierarchy);

    static bool MusicPlays() => StandIn.AllObjects.SelectMany(g => g.GetComponents<AudioSource>()).Any(a => a.isPlaying && a.clip.name.Contains("背景音乐"));

    [Fact]
    public void SavedProgressRebuildsTheFactory()
    {
        var d = Played();
        d.upgradeDict[1].liuShuiNum = 3;
        d.upgradeDict[2] = new ItemUpgradeUIDomain { nameDL = "轮胎", idDL = 2, idXL = 1, liuShuiNum = 2 };
        BootOn(d);

        var shown = Play.Show();
        Assert.Contains("txtCoin1 \"777\"", shown);
        Assert.Contains("btnBuild", shown);
        // No dialogObj: a finished tutorial is not restarted.
        Assert.DoesNotContain("dialogObj", shown);
        // Line 1 with three machines, line 2 opened with two.
        Assert.True(new[] { "level2", "machine1_3", "machine2_2" }.All(Active));
        // Passes only when none of the three objects is active.
        Assert.DoesNotContain(new[] { "level3", "machine1_4", "machine2_3" }, Active);
        Assert.True(MusicPlays());
    }

    [Fact]
    public void LoadRestartsAnUnfinishedTutorialOnTheFirstMapOnlyAndSharesShopLevels()
    {
        // Scene 1 quit in the tutorial; scene 2 holds a shop level.
        var tutorial = Played("5000");
        tutorial.guidDomain.isOverGuid = false;
        var second = Played();
        second.shopDict[5] = new ItemShopDomain { idK = 5, lv = 3 };
        BootOn(tutorial, second);

        var save = GlobalData.Instance.saveDomain;
        // The 5000 saved gives way to 300, the new-save balance, as the tutorial restarts on map
        // 1.
        Assert.Equal("300", save.currency.money);
        Assert.False(save.guidDomain.isOverGuid);
        Assert.Contains("dialogObj", Play.Show());
        Assert.Equal(3f, save.shopDict[5].lv);
        // Scene 1's shop dictionary is the very instance held by scene 2's record, so shop levels
        // are shared, not copied.
        Assert.Same(save.shopDict, GlobalData.Instance.saveMultiDomain.sceneDomainDict[2].shopDict);

        // The second map has no tutorial; music switched off stays off.
        tutorial.music.musicOn = false;
        // The tutorial record now sits under key 2, and sceneNum 2 loads it on india_new.
        BootOn(2, Played(), tutorial);
        Assert.False(MusicPlays());
        Assert.Equal("india_new", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(GlobalData.Instance.saveDomain.guidDomain.isOverGuid);
        // Its 5000 survive, unlike on map 1, while the tutorial flag above is set to done.
        Assert.Equal("5000", GlobalData.Instance.saveDomain.currency.money);
    }

    [Fact]
    public void PlayIsSavedEveryTenSecondsWithoutQuitting()
    {
        Play.BootPastTutorial();
        // Ten seconds of play with no quit or scene change, one autosave period.
        Play.Do("run 10");

        var disk = OnDisk();
        Assert.True(disk.guidDomain.isOverGuid);
        Assert.Equal(GlobalData.Instance.saveDomain.currency.money, disk.currency.money);
        Assert.Equal(GlobalData.Instance.saveDomain.rukouList[0].lv, disk.rukouList[0].lv);
    }

    [Fact]
    public void QuitAndSceneChangeSaveTheRecord()
    {
        BootOn(Played());
        GlobalData.Instance.AddMoneyK(1000);
        StandIn.Quit();
        // 777 plus the 1000 added gives 1777.
        Assert.Equal("1777", OnDisk().currency.money);
        // Quitting stamps the time, for the offline check of the next start.
        Assert.InRange(GlobalData.GetTimeStamp() - OnDisk().offLineSecond, 0, 5);

        GlobalData.Instance.AddMoneyK(1000);
        // A scene load also writes the record: 1777 plus another 1000 gives 2777.
        LoadManager.Instance.LoadScene("GameScene");
        Play.Do("run 5");
        Assert.Equal("2777", OnDisk().currency.money);
    }

    // A save left some seconds ago whose two lines sell for 2 and 3 a minute.
    static GameDataDomain LeftAgo(long seconds, int diamond = 100)
    {
        var d = Played("1000");
        d.upgradeDict[1].priceSale = "2";
        d.upgradeDict[2] = new ItemUpgradeUIDomain { nameDL = "轮胎", idDL = 2, idXL = 1, priceSale = "3" };
        d.currency.diamond = diamond;
        // Stamps the quit time the given number of seconds in the past.
        d.offLineSecond = GlobalData.GetTimeStamp() - seconds;
        return d;
    }

    [Fact]
    public void TimeAwayPaysOfflineEarningsOnCollect()
    {
        BootOn(LeftAgo(3 * 3600));

        // Capped at two hours: 120 minutes x 5.
        var shown = Play.Show("Canvas_offline(Clone)");
        Assert.Contains("你离开了<color=#07C1CD>2小时</color>，工厂一直在赚钱", shown);
        Assert.Contains("txtReward \"+600\"", shown);
        Play.Do("click btnClose");
        Play.Do("run 2");
        // Closing pays the plain reward: 1000 + 600 = 1600, shown as 1.6K.
        Assert.Equal("1600", GlobalData.Instance.saveDomain.currency.money);
        Assert.Contains("txtCoin1 \"1.6K\"", Play.Show());
    }

    [Fact]
    public void OfflinePaymentNeedsFiveMinutesAwayAndAnAdDoublesAndDiamondsTriple()
    {
        // 200 s is under the five minutes needed, so no offline popup appears.
        BootOn(LeftAgo(200));
        Assert.False(Active("Canvas_offline(Clone)"));

        BootOn(LeftAgo(3 * 3600));
        Play.Do("click Canvas_offline(Clone)/panel/btnAD");
        Play.Do("run 5");
        // The ad doubles the 600: 1000 + 1200 = 2200.
        Assert.Equal("2200", GlobalData.Instance.saveDomain.currency.money);

        // Too few diamonds: the diamond button takes no click.
        BootOn(LeftAgo(3 * 3600, 999));
        Play.Do("click btnDiamond");
        Play.Do("run 1");
        Assert.Equal("1000", GlobalData.Instance.saveDomain.currency.money);

        BootOn(LeftAgo(3 * 3600, 1500));
        Play.Do("click btnDiamond");
        Play.Do("run 1");
        // Tripled: 1000 + 1800 = 2800, and the 1500 diamonds drop to 500, a cost of 1000.
        Assert.Equal("2800", GlobalData.Instance.saveDomain.currency.money);
        Assert.Equal(500, GlobalData.Instance.GetDiamond());
    }

    [Fact]
    public void BoostsCountDownThroughTimeAwayAndPlay()
    {
        var d = LeftAgo(1000);
        // A sale boost and the ad timer both at 4000 s, with 1000 s spent away.
        d.recruitDict[RecruitItemTypeEnum.Sale] = new RecruitDomain { itemType = RecruitItemTypeEnum.Sale, effectVal = 0.5f, timeCD = 4000, pic = "sale" };
        d.allHaveTimeAD = 4000;
        BootOn(d);

        // The time away, then some seconds of play since the load.
        long atLoad = 4000 - GlobalData.Instance.OfflineIntervalCD;
        Assert.InRange(GlobalData.Instance.OfflineIntervalCD, 1000, 1010);
        int left = GlobalData.Instance.saveDomain.recruitDict[RecruitItemTypeEnum.Sale].timeCD;
        // The ten seconds run inside BootOn tick it further down, hence the window below atLoad.
        Assert.InRange(left, atLoad - 10, atLoad - 3);
        Assert.Contains("txtCD \"" + left + "s\"", Play.Show("icon1"));
        // The ad timer counts down in step with the boost, within a second.
        Assert.InRange(GlobalData.Instance.saveDomain.allHaveTimeAD, left - 1, left + 1);
        Assert.True(GlobalData.Instance.canADdouble);
    }

    [Fact]
    public void BoostsEndAwayOrInPlay()
    {
        // 900 s ends during the 1000 s away; 1030 s leaves about 30 at load.
        var d = LeftAgo(1000);
        d.recruitDict[RecruitItemTypeEnum.InstanceEnter] = new RecruitDomain { itemType = RecruitItemTypeEnum.InstanceEnter, timeCD = 900, pic = "a" };
        d.recruitDict[RecruitItemTypeEnum.Sale] = new RecruitDomain { itemType = RecruitItemTypeEnum.Sale, timeCD = 1030, pic = "b" };
        d.allHaveTimeAD = 1030;
        BootOn(d);

        // Spent while away: gone at load. The rest runs out during play.
        Assert.False(GlobalData.Instance.saveDomain.recruitDict.ContainsKey(RecruitItemTypeEnum.InstanceEnter));
        Assert.True(GlobalData.Instance.canADdouble);
        // Thirty seconds spend the rest, which BootOn's ten seconds of run already shortened.
        Play.Do("run 30");
        Assert.Empty(GlobalData.Instance.saveDomain.recruitDict);
        Assert.False(Active("icon1"));
        // With the ad timer at 0, the double flag clears as well.
        Assert.Equal(0, GlobalData.Instance.saveDomain.allHaveTimeAD);
        Assert.False(GlobalData.Instance.canADdouble);
    }
}
