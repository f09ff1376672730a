// Jobs 3.6 (lounges), 3.8 (gyms), 3.9 (data overview), 3.10 (change scene), 3.11 (settings) on the main map.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each fact starts a session through Play.BootPastTutorial or SaveTests.BootOn, drives it with
/// Play.Do's click and run commands, then checks the record under GlobalData.Instance and the text
/// that Play.Show lists for a screen.
/// </summary>
public class RoomsTests
{
    [Fact]
    public void BuyingALoungeSeatShowsTheNextSeatAndUpgradingRaisesItsLevelAndShortensItsTime()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(100);
        Play.Do("click Lounge1");
        Play.Do("run 1");
        // Read after the lounge screen has opened, so the difference asserted below covers only
        // the buy and the upgrade clicks.
        var money = GlobalData.Instance.GetMoney();
        Play.Do("click btnBuy");
        // btnRest is this screen's upgrade button.
        Play.Do("click btnRest");
        Assert.Equal(money - 110, GlobalData.Instance.GetMoney());   // 100 seat, 10 upgrade
        // One second of run lets the world and the screen refresh before Find and Show read them.
        Play.Do("run 1");

        var room = GlobalData.Instance.saveDomain.restRoomDict[1];
        Assert.Equal(1, room.shouHJNum);
        Assert.Equal(2, room.lv);
        // The bought seat makes the next seat object, LoungeFirst2, exist in the scene.
        Assert.NotNull(GameObject.Find("LoungeFirst2"));
        var shown = Play.Show("normal");
        Assert.Contains("txtSellNum \"1/4\"", shown);
        Assert.Contains("txtLeftLV \"2\"", shown);
        // 10 s less 5 % at level 2 gives 9.5.
        Assert.Contains("txtTime \"9.5秒\"", shown);   // from the new save's 10 s
    }

    [Fact]
    public void LoungeSeatsAndLevelsStopAtTheirLimitsAndAtTheMoney()
    {
        Play.BootPastTutorial();
        Play.Do("click Lounge2");
        Play.Do("run 1");
        // Lounge 2's first seat costs 1000, more than the 140 in hand.
        Assert.Contains("txtBtnBuy \"1K\"", Play.Show("normal"));
        Play.Do("click btnBuy");
        // The click at a balance below the price buys nothing, so the seat count stays 0.
        Assert.Equal(0, GlobalData.Instance.saveDomain.restRoomDict[2].shouHJNum);

        var room = GlobalData.Instance.saveDomain.restRoomDict[2];
        // Puts the record straight at its caps: four seats, as the "1/4" in the first fact shows,
        // and level 20.
        room.shouHJNum = 4;
        room.lv = 20;
        // A balance far above any price, so only the caps can stop the clicks.
        GlobalData.Instance.AddMoneyK(1000000);
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("click btnRest");
        Play.Do("run 1");
        Assert.Equal(4, room.shouHJNum);
        Assert.Equal(20, room.lv);
        var shown = Play.Show("normal");
        // With both caps reached, the screen lists the done markers for buying and upgrading.
        Assert.Contains("objBtnDoneBuy", shown);
        Assert.Contains("objBtnDoneUp", shown);
    }

    [Fact]
    public void BuyingAGymApparatusShowsItAndUpgradingRaisesItsLevel()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(1000);
        Play.Do("click Gym1");
        Play.Do("run 1");
        var money = GlobalData.Instance.GetMoney();
        Play.Do("click btnBuy");
        Play.Do("click btnRest");
        Assert.Equal(money - 110, GlobalData.Instance.GetMoney());   // 100 apparatus, 10 upgrade
        Play.Do("run 1");

        var gym = GlobalData.Instance.saveDomain.gymRoomDict[1];
        Assert.Equal(1, gym.shouHJNum);
        Assert.Equal(2, gym.lv);
        // Only a drop below the new save's 10 s is checked, not the exact time.
        Assert.True(gym.time < 10);
        Assert.NotNull(GameObject.Find("FitnessRoomFirst2"));
        Assert.Contains("txtSellNum \"1/4\"", Play.Show("normal"));
    }

    [Fact]
    public void DataScreenShowsEachLineAndOpensItsUpgradeScreen()
    {
        // A session on a save with two lines, where no upgrade screen was opened yet.
        var d = SaveTests.Played();
        // A second line record under key 2, matching its idDL, with one machine.
        d.upgradeDict[2] = new ItemUpgradeUIDomain { nameDL = "轮胎", idDL = 2, idXL = 1, liuShuiNum = 1 };
        SaveTests.BootOn(d);
        Play.Do("click btnData");
        Play.Do("run 1");
        var shown = Play.Show("normal");
        Assert.Contains("txtTitle \"底盘工位\"", shown);
        Assert.Contains("txtJiaGongNum \"1/4\"", shown);

        // The second card, the tyres', opens the upgrade screen on the tyres.
        Play.Do("click btnUpgrade 2");
        Play.Do("run 1");
        Assert.Contains("txtTitle \"轮胎工位\"", Play.Show("Canvas_Upgrade(Clone)"));
        Play.Do("click btnClose");
        Play.Do("run 1");
        shown = Play.Show("normal");
        // Closing the upgrade screen leaves the data screen open beneath it.
        Assert.Contains("Canvas_dataGet", shown);
        Assert.DoesNotContain("Canvas_Upgrade", shown);
    }

    [Fact]
    public void BuyingTheSecondFactoryLoadsItAndGotoComesBack()
    {
        Play.BootPastTutorial();
        Play.Do("click btnChangeScene");
        Play.Do("run 1");
        // 40M is out of reach on a new save.
        Assert.Contains("btnBuy [not interactable]", Play.Show("normal"));

        // Enough money for the price, so after the next run the buy button takes clicks.
        GlobalData.Instance.AddMoneyK(40000000);
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 10");
        Assert.Equal("india_new", SceneManager.GetActiveScene().name);
        Assert.Equal(2, GlobalData.Instance.saveMultiDomain.sceneNum);
        Assert.True(GlobalData.Instance.IsBuyedScene(2));

        // Back and forth again: the first map keeps its stages, and nothing of a left map throws.
        string errors = Play.Errors(() =>
        {
            Play.Do("click btnChangeScene");
            Play.Do("run 1");
            // btnGoto switches to the other bought map; twenty seconds of run cover the load.
            Play.Do("click btnGoto");
            Play.Do("run 20");
            Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
            Assert.Equal(1, GlobalData.Instance.saveMultiDomain.sceneNum);
            // The first map's level2 stage is still there after the return.
            Assert.NotNull(GameObject.Find("All_L/level2"));
            Play.Do("click btnChangeScene");
            Play.Do("run 1");
            Play.Do("click btnGoto");
            Play.Do("run 20");
            Assert.Equal("india_new", SceneManager.GetActiveScene().name);
        });
        Assert.DoesNotContain("Exception", errors);
    }

    [Fact]
    public void SettingsTurnFxAndMusicOffInTheSave()
    {
        Play.BootPastTutorial();
        Play.Do("click btnSetting");
        Play.Do("run 1");
        // Both toggles are clicked with no run between them, and the popup already shows the fx
        // button in its off image.
        Play.Do("click btnFx");
        Play.Do("click btnMusic");
        Assert.Contains("btnImgFxOff", Play.Show("popup"));
        Play.Do("click btnClose");
        Play.Do("run 1");

        Assert.DoesNotContain("Canvas_Setting", Play.Show("popup"));
        // Both flags land in the save's music record after the screen closes.
        Assert.False(GlobalData.Instance.saveDomain.music.fxOn);
        Assert.False(GlobalData.Instance.saveDomain.music.musicOn);
    }
}
