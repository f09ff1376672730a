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

    [Fact]
    public void PastTheLastTaskTheListShowsWhatIsLeftAndAClaimedTaskGoes()
    {
        Play.BootPastTutorial();
        var save = GlobalData.Instance.saveDomain;
        save.taskDoneList.AddRange(Enumerable.Range(1, 28));   // all but the last two of the 30 claimed
        save.upgradeDict[2].lvPart = 20;   // the tyres at level 20: task 30 is done
        string errors = Play.Errors(() =>
        {
            Play.Do("click btnTask");
            Play.Do("run 1");
            Assert.Contains("taskName \"升级轮胎\"", Play.Show("Canvas_task(Clone)"));
            Play.Do("click btnGet 2");
            Play.Do("run 1");
        });
        Assert.DoesNotContain("Exception", errors);
        Assert.Equal(120, save.currency.diamond);
        string shown = Play.Show("Canvas_task(Clone)");
        Assert.DoesNotContain("升级轮胎", shown);
        Assert.Contains("taskName \"建造休息室\"", shown);
    }
}
