// Visitors (jobs 7.5-7.9): after the tutorial the normal car spawner takes over from the
// tutorial's, at the rate the park's entrance level sets; visitors walk the graph, counted on the screens; a
// machine's work spot is re-timed by upgrades (7.8); a line's worker spots show as lines are bought (7.9).
using System;
using System.Collections.Generic;
using System.Linq;
using MelroNia;
using UnityEngine;
using Xunit;

public class VisitorTests
{
    static string[] VisitorCars() => UnityEngine.Object.FindObjectsOfType<EZAILerp>().Select(a => a.name).Where(n => n.StartsWith("Car") && !n.StartsWith("CarGuid")).ToArray();

    [Fact]
    public void AfterTheTutorialVisitorsCarsComeAtTheParksRate()
    {
        Play.BootPastTutorial();
        var spawner = GameObject.Find("normalCreateCarObj").GetComponent<AIPoolAuto>();
        Assert.Null(GameObject.Find("guidCarSpawn"));
        // Entrance level 1: 60 / (3 + 1.6) s a car.
        Assert.Equal(60f / 4.6f, spawner.SpawnTime, 3);
        int before = VisitorCars().Length;

        Play.Do("run 14");
        Assert.Equal(before + 1, VisitorCars().Length);

        // A higher entrance level, announced: cars come faster.
        GlobalData.Instance.saveDomain.parkLot.lvEnter = 5;
        EZMessageT.Instance.SendMessage(TypeOfMessage.CarSpawnTime, "");
        Assert.Equal(60f / 11f, spawner.SpawnTime, 3);
    }

    [Fact]
    public void VisitorsPassTheGatesChangeWorkRestAndGoHomeByCar()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(1000);
        // A first lounge seat and a second gate, bought.
        Play.Do("click Lounge1");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("click Gate");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 1");

        var g = GlobalData.Instance;
        int parked = 0, gate1 = 0, gate2 = 0, lockers = 0, rest = 0, working = 0, leaving = 0;
        for (int i = 0; i < 240; i++)
        {
            Play.Do("run 1");
            parked = Math.Max(parked, g.UsedCarNum);
            gate1 = Math.Max(gate1, g.UsedEntrance1);
            gate2 = Math.Max(gate2, g.UsedEntrance2);
            lockers = Math.Max(lockers, g.UsedGYSBox);
            rest = Math.Max(rest, g.UsedRestRoom1);
            working = Math.Max(working, g.UsedMachine1_1);
            if (GameObject.Find("CarExit_1") is GameObject exit && UnityEngine.Object.FindObjectsOfType<EZAILerp>().Any(a => a.CurTarget && a.CurTarget.gameObject == exit)) leaving++;
        }
        Assert.True(parked > 0 && gate1 > 0 && gate2 > 0 && lockers > 0 && working > 0 && rest > 0 && leaving > 0,
            $"park {parked}, gates {gate1} {gate2}, lockers {lockers}, machine {working}, lounge {rest}, cars leaving {leaving}");
    }

    static LinkGroupSelector WorkSpot(int line) => GameObject.Find("Line" + line + "Workers_1").GetComponent<LinkGroupSelector>();

    [Fact]
    public void UpgradingALinesSoftwareShortensItsWorkersTime()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(100);
        var spot = WorkSpot(1);
        float before = spot.DelayTime;

        Play.Do("click Line1");
        Play.Do("run 1");
        Play.Do("click btnUpdate");

        Assert.Equal(2, GlobalData.Instance.saveDomain.upgradeDict[1].lvRuanJian);
        Assert.Equal(10f, before);
        Assert.Equal(9.5f, spot.DelayTime);
    }

    [Fact]
    public void DuringTheTutorialTheFirstMachineWorksInOneSecondAndUnbuiltLinesTakeTheDefault()
    {
        Play.Boot();
        Play.Do("run 7");

        Assert.Equal(1f, WorkSpot(1).DelayTime);
        Assert.Equal(ConfigManager.Instance.config.ConfigDataByidK[2].val, GlobalData.Instance.GetProgressTime(2));
    }

    [Fact]
    public void BuyingASecondFirstLineShowsASecondWorkerSpot()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(100);
        var spots = Enumerable.Range(1, 4).Select(i => GameObject.Find("Line1Workers").transform.GetChild(i - 1).gameObject).ToArray();
        Assert.Equal(new[] { true, false, false, false }, spots.Select(s => s.activeSelf));

        Play.Do("click Line1");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 1");

        Assert.Equal(2, GlobalData.Instance.saveDomain.upgradeDict[1].liuShuiNum);
        Assert.Equal(new[] { true, true, false, false }, spots.Select(s => s.activeSelf));
    }

    // A save past the tutorial with money in hand, all five gates open and four workers' spots at the
    // first line, so that visitors come in numbers.
    static GameDataDomain Busy()
    {
        var d = SaveTests.Played("100000000");
        d.rukouList = Enumerable.Range(1, 5).Select(i => new ItemRukouDomain { idK = i, isSHowBtnBuy = false, isSHowBtnUpgrade = true }).ToList();
        d.upgradeDict[1].liuShuiNum = 4;
        return d;
    }

    // Whether, within S seconds of play, cars and walkers have headed for enough of the spots.
    internal static bool Used(int seconds, Func<HashSet<string>, bool> enough)
    {
        var used = new HashSet<string>();
        for (int i = 0; i < seconds && !enough(used); i++)
        {
            Play.Do("run 1");
            foreach (var a in UnityEngine.Object.FindObjectsOfType<EZAILerp>()) if (a.CurTarget) used.Add(a.CurTarget.name);
        }
        return enough(used);
    }

    [Fact]
    public void ALoadedSavesParkLevelsAndLockersAreUsedAndLevelsBoughtInPlayFillWithNoCarWaitingWhileASpaceIsFree()
    {
        var d = Busy();
        d.parkLot.lvPark = 3;
        d.parkLot.lvEnter = 10;
        d.gysRoomDict[1].lv = 3;
        SaveTests.BootOn(d);
        Assert.True(Used(600, u => u.Any(s => s.StartsWith("ParkLV3_")) && u.Any(s => s.StartsWith("Lockers2_"))));

        Play.Do("click CarPark");
        Play.Do("run 1");
        for (int i = 0; i < 3; i++) Play.Do("click btnUpgradeTCC");
        Play.Do("run 1");
        Assert.Equal(6, GlobalData.Instance.GetParklotLV());
        // A car that found no space waits at the spawner with no target; none may while a space is free.
        var park = GameObject.Find("ParkPD").GetComponent<TargetGroupBase>();
        float end = Time.time + 300;
        bool filled = false;
        Assert.True(Used(600, u =>
        {
            Assert.False(!park.IsFull && UnityEngine.Object.FindObjectsOfType<EZAILerp>().Any(a => a.name.StartsWith("Car") && !a.CurTarget), "a car waits while a space is free, at " + Time.time);
            filled |= park.IsFull;
            return Time.time > end && filled && u.Any(s => s.StartsWith("ParkLV6_"));
        }));
    }

    [Fact]
    public void AtTheHighestParkLevelLeavingCarsStopAtThePickUpAMinuteAtMostAndGoOnToTheExit()
    {
        var d = Busy();
        d.parkLot.lvPark = 20;
        d.parkLot.lvEnter = 10;
        SaveTests.BootOn(d);
        // Each leaving car stops at the car-sharers' pick-up (LSGEntr) for them, then heads for the car exit.
        var atPickUp = new Dictionary<EZAILerp, float>();
        float lastExit = 0;
        for (int i = 0; i < 300; i++)
        {
            Play.Do("run 1");
            foreach (var a in UnityEngine.Object.FindObjectsOfType<EZAILerp>())
            {
                if (a.CurTarget && a.CurTarget.name == "CarExit_1") lastExit = Time.time;
                if (!a.CurTarget || a.CurTarget.Group.TargetName != "LSGEntr") atPickUp.Remove(a);
                else if (!atPickUp.TryAdd(a, Time.time)) Assert.True(Time.time - atPickUp[a] <= 60, "a car stands at the pick-up since " + atPickUp[a] + ", at " + Time.time);
            }
        }
        Assert.True(Time.time - lastExit < 60, "no car has left since " + lastExit);
    }

    // The cars heading for the park's spaces, and those standing on them.
    static IEnumerable<EZAILerp> ForASpace() => UnityEngine.Object.FindObjectsOfType<EZAILerp>()
        .Where(a => a.name.StartsWith("Car") && a.CurTarget && a.CurTarget.name.StartsWith("ParkLV"));
    static EZAILerp[] Parked() => ForASpace().Where(a => a.transform.position == a.CurTarget.Position).ToArray();

    [Fact]
    public void ASpaceWhoseDriverCameBeforeItsCarKeepsTheCarsThatParkThereLater()
    {
        SaveTests.BootOn(SaveTests.Played());
        // A car heads for a space, and a driver reaches the space's get-on spot before it.
        EZAILerp car = null;
        for (int i = 0; i < 300 && !car; i++)
        {
            Play.Do("run 0.2");
            car = ForASpace().FirstOrDefault(a => Vector3.Distance(a.transform.position, a.CurTarget.Position) > 10);
        }
        var space = car.CurTarget;
        // Drivers come for the get-on spots the group hands out (the parked cars leave with them), until one is this space's.
        while (space.GetComponent<AIPool>().CreateOneWithTargetGroup(TargetEnum.PassengerOnCar1).CurTarget.LinkTarget != space) { }
        // The car parks and leaves with that driver; a later car parks on the space and stays.
        Play.Do("run 10");
        Assert.DoesNotContain(car, Parked());
        for (int i = 0; i < 300 && !Parked().Any(a => a.CurTarget == space); i++) Play.Do("run 1");
        Play.Do("run 5");
        Assert.Contains(Parked(), a => a.CurTarget == space);
        Assert.Equal(Parked().Length, GlobalData.Instance.UsedCarNum);
    }

    [Fact]
    public void AtTheHighestWalkerRateWalkersDoNotPileUpAtTheirSpawner()
    {
        var d = SaveTests.Played();
        d.parkLot.lvEnterWoker = 20;
        SaveTests.BootOn(d);
        // A walker that found the entrance full waits by the spawner with no target.
        var ren = GameObject.Find("ren").transform.position;
        for (int i = 0; i < 200; i++)
        {
            Play.Do("run 1");
            Assert.True(UnityEngine.Object.FindObjectsOfType<EZAILerp>().Count(a => !a.CurTarget && a.transform.position == ren) <= 2, "walkers pile up at the spawner, at " + Time.time);
        }
    }

    [Fact]
    public void TheThirdAndFourthLoungeSeatAndGymApparatusBoughtInPlayAreUsed()
    {
        SaveTests.BootOn(Busy());
        foreach (var room in new[] { "Lounge1", "Gym1" })
        {
            Play.Do("click " + room);
            Play.Do("run 1");
            for (int i = 0; i < 4; i++) Play.Do("click btnBuy");
            Play.Do("click btnClose");
            Play.Do("run 1");
        }
        var spots = new[] { "Lounge1Seats_3", "Lounge1Seats_4", "Fitnessroom1_3", "Fitnessroom1_4" };
        Assert.True(Used(900, u => spots.All(u.Contains)));
    }

    [Fact]
    public void AfterAWardrobeUpgradeVisitorsUseTheNewLockers()
    {
        SaveTests.BootOn(Busy());
        Assert.False(GameObject.Find("Lockers").transform.GetChild(1).gameObject.activeSelf);
        Play.Do("click Wardrobe");
        Play.Do("run 1");
        Play.Do("click btnUpgrade");
        Play.Do("run 1");
        Assert.Equal(2, GlobalData.Instance.GetGYSLV());
        Assert.True(Used(900, u => u.Any(s => s.StartsWith("Lockers2_"))));
    }

    [Fact]
    public void ALockersDoorClosesThreeSecondsAfterItsVisitorLeaves()
    {
        SaveTests.BootOn(SaveTests.Played());
        var door = GameObject.Find("OAndCDoorChangeType").GetComponent<Animation>()["OAndCDoorChangeType"];
        float left = 0;
        foreach (var locker in GameObject.Find("Lockers1").GetComponentsInChildren<LinkGroupSelector>()) locker.NextAction += ai => left = Time.time;
        for (int i = 0; i < 3000 && door.speed >= 0; i++) Play.Do("run 0.1");
        Assert.True(left > 0 && door.speed < 0, "the door has not closed by " + Time.time);
        Assert.Equal(3, Time.time - left, 0);
    }
}
