// Visitors (job 7.5): after the tutorial the normal car spawner takes over from the tutorial's, at
// the rate the park's entrance level sets.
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
}
