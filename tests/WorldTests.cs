// Main-scene world (jobs 7.1-7.4): the build state of levels, machines and rooms, the cars that come
// onto the line and stop at a built first machine, are worked on through its clip and sold, and the
// sale of a car that finds no free machine.
using System.Linq;
using System.Numerics;
using MelroNia;
using UnityEngine;
using Xunit;

public class WorldTests
{
    static bool Shown(string name) => GameObject.Find(name) != null;

    static CarMove[] Cars() => GameObject.Find("CarList").GetComponentsInChildren<CarMove>();

    [Fact]
    public void NewSaveShowsTheFirstLevelItsFirstMachineAndTheFirstRooms()
    {
        Play.Boot();
        Play.Do("run 10");

        Assert.True(Shown("level1") && Shown("machine1_1") && Shown("point0"));
        Assert.False(Shown("level2") || Shown("machine1_2") || Shown("machine2_1") || Shown("point4"));
        Assert.True(Shown("WardrobeRoot1") && Shown("ParkOpenArea1") && Shown("FitnessRoomFirst1") && Shown("LoungeFirst1"));
        Assert.False(Shown("WardrobeRoot2") || Shown("ParkOpenArea2") || Shown("FitnessRoomFirst2") || Shown("LoungeFirst2"));
    }

    [Fact]
    public void BuildingTheSecondLineShowsItsLevelMachineAndPath()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(new BigInteger(1000));
        Play.Do("click btnBuild");
        Play.Do("run 1");
        Play.Do("click itemObj(Clone)/btnBuild");
        Play.Do("run 1");

        Assert.True(GlobalData.Instance.saveDomain.buildDict[2].isBuildDone);
        Assert.True(Shown("level2") && Shown("machine2_1") && Shown("point4"));
        Assert.False(Shown("level3") || Shown("machine2_2"));
        // The end-of-line effect moves on to the last built level.
        Assert.False(GameObject.Find("level1").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(GameObject.Find("level2").transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void FirstCarComesOnTheLineAndStopsAtTheBuiltFirstMachine()
    {
        Play.Boot();
        Play.Do("run 10");

        var car = Assert.Single(Cars());
        var machine = GameObject.Find("machine1_1");
        Assert.Equal("Car1", car.name);
        Assert.Equal(CarMove.stop, car.isRun);
        Assert.Same(machine, car.GetAppointMachine_M());
        Assert.True(UnityEngine.Vector3.Distance(car.transform.position, machine.transform.GetChild(0).position) < 1.2f);
        Assert.Equal(LevelDataManager.occupyState, machine.GetComponent<MachineBase>().MachineIsOccupied);
        Assert.True(machine.GetComponent<Animation>().IsPlaying("jiqi_01Change_1"));
        Assert.True(GameObject.Find("TruckAnim").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("货车"));
    }

    [Fact]
    public void TheTutorialsCarIsWorkedOnAndSoldForItsStagesPrice()
    {
        Play.Boot();
        Play.Do("run 40");

        // The first machine's clip paused for its worker, went on when the worker left, and its end
        // sent the car to the end of the built line, where it sold.
        int made = GlobalData.Instance.saveDomain.upgradeDict[1].madeNum;
        Assert.True(made >= 1);
        Assert.Equal(300 + made * GlobalData.Instance.GetSaleMoney(1), GlobalData.Instance.GetMoney());
    }

    [Fact]
    public void ANextCarComesOnlyForAFreeFirstMachine()
    {
        Play.Boot();
        Play.Do("run 40");
        // The only first machine is taken: the 15-s refill brings no other car.
        Assert.Single(Cars());

        // A second first machine: a car comes for it and stops there.
        EZMessageT.Instance.SendMessage(TypeOfMessage.CreateNew, "Machine1");
        Play.Do("run 5");

        var second = Assert.Single(Cars(), c => c.name == "Car2");
        Assert.Equal(2, Cars().Length);
        Assert.Same(GameObject.Find("machine1_2"), second.GetAppointMachine_M());
        Assert.Equal(CarMove.stop, second.isRun);
    }

    [Fact]
    public void ACarFindingNoFreeMachineIsSoldAtTheEndOfTheBuiltLine()
    {
        Play.Boot();
        Play.Do("run 10");
        // Another car queued (as a finished first machine does) while the only first machine is taken.
        CarPartController.Instance.AddPartCount();
        Play.Do("run 2");

        // It drove on to the first locked level's point and went back to the pool, sold for what
        // its stations made: nothing yet.
        Assert.Equal("Car1", Assert.Single(Cars()).name);
        Assert.Contains("MoneyText(Clone) \"0\"", Play.Show());
        Assert.Equal("300", GlobalData.Instance.saveDomain.currency.money);
    }
}
