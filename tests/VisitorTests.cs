// Visitors (jobs 7.5, 7.7-7.9): after the tutorial the normal car spawner takes over from the
// tutorial's, at the rate the park's entrance level sets; a parked car counts on the park screen; a
// machine's work spot is re-timed by upgrades (7.8); a line's worker spots show as lines are bought (7.9).
using System.Linq;
using MelroNia;
using UnityEngine;
using Xunit;

public class VisitorTests
{
    static string[] VisitorCars() => Object.FindObjectsOfType<EZAILerp>().Select(a => a.name).Where(n => n.StartsWith("Car") && !n.StartsWith("CarGuid")).ToArray();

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
    public void TheParkedTutorialCarCountsOnTheParkScreen()
    {
        Play.BootPastTutorial();
        Play.Do("click CarPark");
        Play.Do("run 1");

        Assert.Equal(1, GlobalData.Instance.UsedCarNum);
        Assert.Contains("txtused \"1\"", Play.Show("normal"));
    }

    // A machine's work spot as a scene holds it: a point in a group, its selector and progress circle.
    static LinkGroupSelector WorkSpot(int id)
    {
        var group = new GameObject("Work" + id);
        group.transform.SetParent(GameObject.Find("TargetGroups").transform);
        group.AddComponent<TargetGroup>().TargetName = "Factory";
        group.AddComponent<LinkGroupMustPass>();
        var spot = new GameObject("spot" + id);
        spot.SetActive(false);
        spot.transform.SetParent(group.transform);
        spot.AddComponent<TargetPoint>();
        var selector = spot.AddComponent<LinkGroupSelector>();
        spot.AddComponent<ActionEffectProgress>().ID = id;
        spot.SetActive(true);
        return selector;
    }

    [Fact]
    public void UpgradingALinesSoftwareShortensItsWorkersTime()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(100);
        var spot = WorkSpot(1);
        Play.Do("run 2");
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
        Play.Do("run 5");
        var first = WorkSpot(1);
        var second = WorkSpot(2);
        Play.Do("run 2");

        Assert.Equal(1f, first.DelayTime);
        Assert.Equal(ConfigManager.Instance.config.ConfigDataByidK[2].val, second.DelayTime);
    }

    [Fact]
    public void BuyingASecondFirstLineShowsASecondWorkerSpot()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(100);
        var group = new GameObject("WorkLine1");
        group.SetActive(false);
        group.transform.SetParent(GameObject.Find("TargetGroups").transform);
        group.AddComponent<TargetGroup>().TargetName = "Factory";
        group.AddComponent<LinkGroupMustPass>();
        var spots = Enumerable.Range(1, 4).Select(i =>
        {
            var spot = new GameObject("line1spot" + i);
            spot.transform.SetParent(group.transform);
            return spot.AddComponent<TargetPoint>().gameObject;
        }).ToArray();
        group.AddComponent<LvUpMachineTargets>().MachineID = 1;
        group.SetActive(true);
        Play.Do("run 1");
        Assert.Equal(new[] { true, false, false, false }, spots.Select(s => s.activeSelf));

        Play.Do("click Line1");
        Play.Do("run 1");
        Play.Do("click btnBuy");
        Play.Do("run 1");

        Assert.Equal(2, GlobalData.Instance.saveDomain.upgradeDict[1].liuShuiNum);
        Assert.Equal(new[] { true, true, false, false }, spots.Select(s => s.activeSelf));
    }
}
