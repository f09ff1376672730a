// Jobs 4.3 (claim a done task's reward) and 2.3's red dot on the home screen's task button.
using System.Linq;
using Xunit;

public class TaskTests
{
    [Fact]
    public void ClaimingADoneTaskPaysItsRewardAndDealsTheNextTask()
    {
        Play.BootPastTutorial();
        var save = GlobalData.Instance.saveDomain;
        save.upgradeDict[1].lvPart = 5;  // the chassis upgraded to level 5: task 1 is done
        var money = GlobalData.Instance.GetMoney();
        Play.Do("click btnTask");
        Play.Do("run 1");
        Play.Do("click btnGet");
        Play.Do("run 1");

        Assert.Equal(money + 100, GlobalData.Instance.GetMoney());
        Assert.Contains(1, save.taskDoneList);
        string shown = Play.Show("Canvas_task(Clone)");
        Assert.DoesNotContain("升级底盘", shown);
        Assert.Contains("taskName \"升级轮胎\"", shown);
    }

    [Fact]
    public void TheRedDotShowsWhileADoneTaskWaitsAndAnUnfinishedOneCannotBeClaimed()
    {
        Play.BootPastTutorial();
        var save = GlobalData.Instance.saveDomain;
        Play.Do("click btnTask");
        Play.Do("run 1");
        // The tutorial built the tyres: task 3 is done and waits.
        Assert.Contains("taskDoneDotPic", Play.Show("Home"));

        var money = GlobalData.Instance.GetMoney();
        Play.Do("click btnGet");
        Play.Do("run 1");
        Assert.Equal(money, GlobalData.Instance.GetMoney());
        Assert.Contains("taskName \"升级底盘\"", Play.Show("Canvas_task(Clone)"));

        save.upgradeDict[1].lvPart = 5;
        Play.Do("run 1");
        Play.Do("click btnGet");
        Play.Do("run 1");
        Assert.Contains("taskDoneDotPic", Play.Show("Home"));   // task 3 still waits
        UnityEngine.Object.FindObjectsOfType<ItemTaskUI>().First(t => t.isDone).btnGet.onClick.Invoke();
        Play.Do("run 1");
        Assert.DoesNotContain("taskDoneDotPic", Play.Show("Home"));
        Assert.Empty(save.taskIDDoneNoGet);
    }
}
