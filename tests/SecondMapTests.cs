// Jobs 11.1 (india_new's world built whole), 11.2 (its production line through the nine stations) and 3.7 (map 2's lounges, their seats used by walkers).
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SecondMapTests
{
    // The player buys the second factory from the change-scene screen, which loads india_new.
    static void IntoSecondMap()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(40000000);
        Play.Do("click btnChangeScene");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 6");
        Assert.Equal("india_new", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SecondMapOpensWithEveryStageMachineAndLoungeBuiltWhateverTheSave()
    {
        IntoSecondMap();

        // The new scene's save has built nothing past the first stage.
        Assert.Single(GlobalData.Instance.saveDomain.buildDict.Values, b => b.isBuildDone);
        Assert.Equal(9, GameObject.Find("All_L").transform.Cast<Transform>().Count(l => l.gameObject.activeSelf));
        Assert.Equal(36, StandIn.AllObjects.Count(o => o.name.StartsWith("machine") && o.activeInHierarchy));
        foreach (var list in new[] { "IndiaLoungeFirstList1", "IndiaLoungeSecondList1", "IndiaLoungeThirdList1", "IndiaLoungeFourthList1" })
            Assert.NotNull(GameObject.Find(list));
    }

    [Fact]
    public void GarmentPartsPassAllNineStations()
    {
        IntoSecondMap();
        var furthest = ProcessFlow.Flow_1;
        for (int i = 0; i < 90 && furthest != ProcessFlow.Max; i++)
        {
            Play.Do("run 1");
            foreach (var part in GameObject.FindGameObjectWithTag("IndiaCarList").GetComponentsInChildren<AssemblyMove>())
                if (part.processFlow > furthest) furthest = part.processFlow;
        }
        // Each station's clip ran to its end call, which sent the part on to the next.
        Assert.Equal(ProcessFlow.Max, furthest);
    }

    [Fact]
    public void PartsComeAgainAfterTheLineRunsEmptyWhileAFirstStageMachineIsFree()
    {
        IntoSecondMap();
        var line = GameObject.FindGameObjectWithTag("IndiaCarList");
        // Every part leaves the line as one past its end does, until no more come.
        for (int i = 0; i < 40; i++)
        {
            Play.Do("run 1");
            foreach (var part in line.GetComponentsInChildren<AssemblyMove>())
                MelroNia.EZPool.Instance.Destory(part.gameObject);
        }
        // A free first-stage machine brings one more part every 15 seconds.
        Play.Do("run 20");
        Assert.NotEmpty(line.GetComponentsInChildren<AssemblyMove>());
    }

    [Fact]
    public void Map2LoungeTappedOpensThatLoungeAndItsBoughtSeatShowsInTheWorld()
    {
        IntoSecondMap();
        GlobalData.Instance.AddMoneyK(100000);
        Play.Do("click Lounge4");
        Play.Do("run 1");
        var toThird = new System.Collections.Generic.List<string>();
        foreach (var message in new[] { TypeOfMessage.UnlockThirdLoungePlus, TypeOfMessage.CreateNewLoungeThird })
            EZMessageT.Instance.RegisterEvent_M<string, EZMessageT.MessageDelegate>(message.ToString(), toThird.Add);
        Play.Do("click btnBuy");
        Play.Do("run 1");
        Assert.Equal(1, GlobalData.Instance.saveDomain.restRoomDict[4].shouHJNum);
        Assert.NotNull(GameObject.Find("IndiaLoungeFourthList2"));
        Assert.Null(GameObject.Find("IndiaFourthLoungePlus2"));
        // The fourth lounge's buy leaves the third lounge alone.
        Assert.Empty(toThird);
    }

    [Fact]
    public void Map2SeatBoughtInPlayGetsAWalkerInTheSameSession()
    {
        IntoSecondMap();
        Play.Do("click Lounge1");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 1");
        Assert.True(VisitorTests.Used(300, u => u.Contains("Lounge1Seats_1")));
    }

    [Fact]
    public void Map2LoungeBuysASeatUpgradesAndAddsAQueueLineUpToItsLimit()
    {
        IntoSecondMap();
        Play.Do("click Lounge1");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 1");
        Play.Do("click btnRest");
        Play.Do("run 1");
        var room = GlobalData.Instance.saveDomain.restRoomDict[1];
        Assert.Equal(1, room.shouHJNum);
        Assert.Equal(2, room.lv);
        Assert.Equal(190, (int)GlobalData.Instance.GetMoney());   // 300 - 100 seat - 10 upgrade

        // A queue line costs lv*100+500, the price on its button; the table allows 4 lines (3 at start).
        GlobalData.Instance.AddMoneyK(810);
        Play.Do("run 1");
        Assert.Contains("txtBtnLine \"700\"", Play.Show("normal"));
        Play.Do("click btnLine");
        Play.Do("run 1");
        Assert.Equal(4, room.lineNum);
        Assert.Equal(300, (int)GlobalData.Instance.GetMoney());
        Play.Do("click btnLine");
        Play.Do("run 1");
        Assert.Equal(4, room.lineNum);
        Assert.Equal(300, (int)GlobalData.Instance.GetMoney());
        Assert.Contains("objBtnDoneLine", Play.Show("normal"));
    }

    [Fact]
    public void Map2LoungeUpgradeKeepsTheSecondsAQueueLineCut()
    {
        IntoSecondMap();
        GlobalData.Instance.AddMoneyK(1000);
        Play.Do("click Lounge1");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 1");
        Play.Do("click btnLine");
        Play.Do("run 1");
        Assert.Contains("txtTime \"6.0", Play.Show("normal"));   // the fourth line cuts 4 s from 10
        Play.Do("click btnRest");
        Play.Do("run 1");
        Assert.Contains("txtTime \"5.5", Play.Show("normal"));   // level 2 cuts 5 % of the room's 10.5 s more
    }
}
