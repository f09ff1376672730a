// Jobs 2.1 (canvases by type), 2.4 (tap a building), 2.5 (click and reward effects), 3.1 (line upgrade),
// 3.2 (build a stage), 3.3 (car park), 3.4 (gates), 3.5 (changing room).
using System.Linq;
using UnityEngine;
using Xunit;

public class FacilityTests
{
    /// <summary>
    /// Evaluated at each use rather than stored, so each test reads the save domain of whatever
    /// GlobalData instance its own boot produced.
    /// </summary>
    static GameDataDomain Save => GlobalData.Instance.saveDomain;

    /// <summary>
    /// Sets the balance to exactly money by taking away whatever is held and then adding the
    /// amount: with 250 held, Money(1000) takes 250 away and adds 1000. The price checks below,
    /// such as 3000 becoming 1000 after a build, depend on this known starting balance.
    /// </summary>
    static void Money(long money)
    {
        GlobalData.Instance.MinusMoneyK(GlobalData.Instance.GetMoney());
        GlobalData.Instance.AddMoneyK(money);
    }

    [Fact]
    public void HomeButtonOpensItsScreenAndItsCloseButtonHidesIt()
    {
        // Boots a new save and taps through the tutorial, so the home buttons respond before the
        // first click.
        Play.BootPastTutorial();
        Play.Do("click btnBuild");
        // Each click is followed by a one-second run so the screen has frames to open before Show
        // reads it.
        Play.Do("run 1");
        // The (Clone) suffix is Unity's name for an instantiated copy, so the canvas is created
        // from a prefab when its button is pressed.
        Assert.Contains("Canvas_build(Clone)", Play.Show("normal"));

        // One screen at a time: the next one hides the last.
        Play.Do("click btnSetting");
        Play.Do("run 1");
        Assert.DoesNotContain("Canvas_build(Clone)", Play.Show());
        Assert.Contains("Canvas_Setting(Clone)", Play.Show("popup"));

        // The slash path selects the btnClose under the setting canvas's Root object.
        Play.Do("click Canvas_Setting(Clone)/Root/btnClose");
        Play.Do("run 1");
        Assert.DoesNotContain("Canvas_Setting(Clone)", Play.Show());
    }

    [Fact]
    public void TappingABuildingOpensItsScreen()
    {
        Play.BootPastTutorial();
        // Gate is a world object, not a home button; tapping it opens the screen checked below.
        Play.Do("click Gate");
        Play.Do("run 1");
        Assert.Contains("Canvas_rukou(Clone)", Play.Show("normal"));

        // A line's building opens the upgrade screen on that line.
        Money(1000);
        Play.Do("click btnBuild");
        Play.Do("click itemObj(Clone)/btnBuild");
        Play.Do("run 1");
        Play.Do("click Line2");
        Play.Do("run 1");
        Assert.Contains("txtTitle \"轮胎工位\"", Play.Show("Canvas_Upgrade(Clone)"));
        Assert.Equal("轮胎", RecordManager.Instance.nameDLClick);
    }

    [Fact]
    public void UpgradeClickPlaysTheStarEffectAndARewardBurstFliesHome()
    {
        Play.BootPastTutorial();
        Play.Do("click Line1");
        Play.Do("run 1");
        Play.Do("click btnUpgrade");
        // At 0.1 s the click effect sits under btnUpgrade and a second later it is gone, so it
        // lasts less than 1.1 s.
        Play.Do("run 0.1");
        Assert.Contains("Spine_BtnClickCommon", Play.Show("btnUpgrade"));
        Play.Do("run 1");
        Assert.DoesNotContain("Spine_BtnClickCommon", Play.Show("btnUpgrade"));

        // The coin burst hides the top bar's coin counter until its eight coins have flown home.
        EffectsManager.Instance.ShowMoneyAndDiaBoom(BoomAwardType.Money);
        Play.Do("run 0.1");
        Assert.False(Canvas_TopUI.InstanceK.isCanShowCoin);
        // The burst object holds one child per coin, eight here, while the counter stays hidden.
        Assert.Equal(8, GameObject.Find("effectBoom(Clone)").transform.childCount);
        // Three seconds is enough for all eight to land: the counter shows again and the burst
        // object is destroyed, so Find returns null.
        Play.Do("run 3");
        Assert.True(Canvas_TopUI.InstanceK.isCanShowCoin);
        Assert.Null(GameObject.Find("effectBoom(Clone)"));
    }

    [Fact]
    public void LineUpgradeRaisesTheLevelForMoney()
    {
        Play.BootPastTutorial();
        // upgradeDict key 1 is the line opened by tapping Line1; the object is kept so the later
        // asserts see the level the click changed.
        var line = Save.upgradeDict[1];
        int lv = line.lvPart;
        Money(1000);
        Play.Do("click Line1");
        Play.Do("run 1");
        Play.Do("click btnUpgrade");
        Play.Do("run 1");

        Assert.Equal(lv + 1, line.lvPart);
        // No price is fixed here, only that some of the 1000 was spent.
        Assert.True(GlobalData.Instance.GetMoney() < 1000);
        // Show prints a text field as its name followed by the quoted text, so a level of 3 before
        // the click must read txtGradeL "4" after it.
        Assert.Contains("txtGradeL \"" + (lv + 1) + "\"", Play.Show("Canvas_Upgrade(Clone)"));
    }

    [Fact]
    public void HoldingTheLevelUpButtonRaisesTheLevelUntilLetGo()
    {
        Play.BootPastTutorial();
        var line = Save.upgradeDict[1];
        int lv = line.lvPart;
        // A million, so money never ends the repeat; only releasing the button may.
        Money(1000000);
        Play.Do("click Line1");
        Play.Do("run 1");
        // One hold of btnUpgrade, given 3 as its argument, must yield at least ten levels.
        Play.Do("hold btnUpgrade 3");

        Assert.True(line.lvPart >= lv + 10);
        // Taken after the hold ends; one more idle second must add no level, so the repeat stops
        // with the release.
        lv = line.lvPart;
        Play.Do("run 1");
        Assert.Equal(lv, line.lvPart);
    }

    [Fact]
    public void LineBuySoftwareAndMaxLevelFollowTheirRules()
    {
        Play.BootPastTutorial();
        var line = Save.upgradeDict[1];
        Play.Do("click Line1");
        Play.Do("run 1");

        // Short of money: the buttons grey out and nothing is bought.
        Money(0);
        // A short run lets the open screen redraw its buttons for the new balance; disabled
        // buttons print with [not interactable].
        Play.Do("run 0.1");
        Assert.Contains("btnBuy [not interactable]", Play.Show("Canvas_Upgrade(Clone)"));
        // The handler is called directly, past the disabled button, so the money check inside
        // Btn_Buy_Click is what keeps liuShuiNum at 1.
        Canvas_UpgradeUI.Instance.Btn_Buy_Click();
        Assert.Equal(1, line.liuShuiNum);

        // A second line: one more machine of the stage in the world; software: the cycle shortens.
        Money(1000);
        Play.Do("run 0.1");
        // Both clicks are paid from the same 1000.
        Play.Do("click btnBuy");
        Play.Do("click btnUpdate");
        Play.Do("run 1");
        Assert.Equal(2, line.liuShuiNum);
        Assert.Equal(2, line.lvRuanJian);
        Assert.NotNull(GameObject.Find("machine1_2"));
        Assert.Contains("txtJiaGongNum \"2/4\"", Play.Show("Canvas_Upgrade(Clone)"));

        // At the last level the button shows MAX and takes no more money.
        line.lvPart = 1000;
        line.idXL = 15;
        Canvas_UpgradeUI.Instance.ShowWhichMachine("底盘");
        Money(1000000);
        // With a million in hand, only the max level can keep the level from rising.
        Canvas_UpgradeUI.Instance.Btn_Upgrade_Click();
        Assert.Equal(1000, line.lvPart);
        Assert.Contains("txtGradeR \"MAX\"", Play.Show("Canvas_Upgrade(Clone)"));
    }

    [Fact]
    public void BuildingABlueprintOpensTheNextStage()
    {
        Play.BootPastTutorial();
        // 3000 covers the first blueprint; the 1000 left in the asserts below shows it cost 2000.
        Money(3000);
        Play.Do("click btnBuild");
        Play.Do("run 1");
        Play.Do("click itemObj(Clone)/btnBuild");
        Play.Do("run 1");

        Assert.True(Save.buildDict[3].isBuildDone);
        // Building key 3 makes key 4 clickable and fills upgradeDict key 3's nameDL, so one build
        // opens both the next blueprint and a new line.
        Assert.True(Save.buildDict[4].isCanClick);
        Assert.Equal("车架", Save.upgradeDict[3].nameDL);
        Assert.Equal(1000, (int)GlobalData.Instance.GetMoney());
        Assert.NotNull(GameObject.Find("level3"));
    }

    [Fact]
    public void BlueprintsWaitForMoneyAndTheirTurn()
    {
        Play.BootPastTutorial();
        Play.Do("click btnBuild");
        Play.Do("run 1");

        // Short of money: every blueprint greys out, and no build.
        Money(1000);
        Play.Do("run 0.1");
        Assert.Equal(7, Count(Play.Show("Canvas_build(Clone)"), "btnBuild [not interactable]"));
        // The disabled button's click builds nothing.
        Play.Do("click itemObj(Clone)/btnBuild");
        Assert.False(Save.buildDict[3].isBuildDone);
        // Rich: only the next blueprint in turn opens; the ones after it wait for it.
        Money(1000000000);
        Play.Do("run 0.1");
        // Seven buttons with six greyed means exactly one is live even with a billion held: the
        // next in turn.
        Assert.Equal(6, Count(Play.Show("Canvas_build(Clone)"), "btnBuild [not interactable]"));
    }

    /// <summary>
    /// Counts output lines that contain part, so a line holding it twice counts once.
    /// </summary>
    static int Count(string text, string part) => text.Split('\n').Count(l => l.Contains(part));

    [Fact]
    public void CarParkUpgradesRaiseSpacesAndFlows()
    {
        Play.BootPastTutorial();
        // The park object is kept so the asserts read the levels the clicks changed.
        var park = Save.parkLot;
        int lvPark = park.lvPark;
        Money(100000);
        Play.Do("click CarPark");
        Play.Do("run 1");
        // The three buttons each raise a different level, all paid from the same 100000.
        Play.Do("click btnUpgradeTCC");
        Play.Do("click btnUpgradeEnterCar");
        Play.Do("click btnUpgradeEnterWoker");
        Play.Do("run 1");

        Assert.Equal(lvPark + 1, park.lvPark);
        Assert.Equal(2, park.lvEnter);
        Assert.Equal(2, park.lvEnterWoker);
        var shown = Play.Show("Canvas_Park(Clone)");
        // Total spaces are six per park level: if lvPark was 1, the display reads 12 and ParkArea2
        // appears in the world.
        Assert.Contains("txtTCWAll \"" + (lvPark + 1) * 6 + "\"", shown);
        Assert.NotNull(GameObject.Find("ParkArea" + (lvPark + 1)));
    }

    [Fact]
    public void CarParkStopsAtItsMaxLevelAndWhenShortOfMoney()
    {
        Play.BootPastTutorial();
        var park = Save.parkLot;
        Play.Do("click CarPark");
        Play.Do("run 1");

        // 50 is too little for an enter-car upgrade, so lvEnter stays at its starting 1.
        Money(50);
        Canvas_ParkLotUI.InstanceK.Btn_EnterCar_Click();
        Assert.Equal(1, park.lvEnter);

        // At 20 the button stops taking money: with a billion held, nothing is spent and the level
        // holds.
        park.lvEnter = 20;
        Money(1000000000);
        Canvas_ParkLotUI.InstanceK.Btn_EnterCar_Click();
        Assert.Equal(20, park.lvEnter);
        Assert.Equal(1000000000, (long)GlobalData.Instance.GetMoney());
    }

    [Fact]
    public void BuyingAGateOpensItAndOffersTheNext()
    {
        Play.BootPastTutorial();
        // 1000 covers one purchase; the 500 left shows it cost 500.
        Money(1000);
        Play.Do("click Gate");
        Play.Do("run 1");
        Play.Do("click rukouItemObj(Clone)/btnBuy");
        Play.Do("run 1");

        // After one purchase the list holds three entries, and the entry at index 1 no longer
        // shows its buy button.
        Assert.Equal(3, Save.rukouList.Count);
        Assert.False(Save.rukouList[1].isSHowBtnBuy);
        Assert.Equal(500, (int)GlobalData.Instance.GetMoney());
        Assert.Contains("txtNum \"2/5\"", Play.Show("Canvas_rukou(Clone)"));
        Assert.NotNull(GameObject.Find("Entrance2"));
    }

    [Fact]
    public void GateUpgradeRaisesThroughputUpToItsMaxLevel()
    {
        Play.BootPastTutorial();
        var gate = Save.rukouList[0];
        int lv = gate.lv, time = gate.time;
        Money(1000);
        Play.Do("click Gate");
        Play.Do("run 1");
        Play.Do("click rukouItemObj(Clone)/btnUpgrade");
        Play.Do("run 1");
        Assert.Equal(lv + 1, gate.lv);
        // The time value may stay the same on an upgrade but may not fall.
        Assert.True(gate.time >= time);

        // At level 30 the direct UpgradeForGuid call neither raises lv nor spends from the
        // million.
        gate.lv = 30;
        Money(1000000);
        Canvas_RuKouUI.Instance.UpgradeForGuid();
        Assert.Equal(30, gate.lv);
        Assert.Equal(1000000, (int)GlobalData.Instance.GetMoney());
    }

    [Fact]
    public void ChangingRoomUpgradeOpensTheNextWardrobe()
    {
        Play.BootPastTutorial();
        var room = Save.gysRoomDict[1];
        Money(1000);
        Play.Do("click Wardrobe");
        Play.Do("run 1");
        Play.Do("click Canvas_GengYiShi(Clone)/panel/btnUpgrade");
        Play.Do("run 1");

        Assert.Equal(2, room.lv);
        // The first upgrade costs 100: 1000 less 100 leaves 900.
        Assert.Equal(900, (int)GlobalData.Instance.GetMoney());
        Assert.Contains("txtHave \"16\"", Play.Show("Canvas_GengYiShi(Clone)"));
        Assert.NotNull(GameObject.Find("WardrobeRoot2"));

        // Short of money: no upgrade.
        Money(100);
        // 100 paid for the first upgrade but is refused for the second, so the level-2 price is
        // above 100.
        Play.Do("click Canvas_GengYiShi(Clone)/panel/btnUpgrade");
        Assert.Equal(2, room.lv);
    }

    [Fact]
    public void ChangingRoomStopsAtItsMaxLevel()
    {
        Play.BootPastTutorial();
        var room = Save.gysRoomDict[1];
        // At level 20 the screen opens with objBtnDone, and the click below spends none of the
        // billion.
        room.lv = 20;
        Money(1000000000);
        Play.Do("click Wardrobe");
        Play.Do("run 1");
        Assert.Contains("objBtnDone", Play.Show("Canvas_GengYiShi(Clone)"));
        Play.Do("click Canvas_GengYiShi(Clone)/panel/btnUpgrade");
        Play.Do("run 1");
        Assert.Equal(20, room.lv);
        Assert.Equal(1000000000, (long)GlobalData.Instance.GetMoney());
    }
}
