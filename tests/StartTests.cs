// The start: the game boots through the example's builders, as `dotnet run --project example` does,
// and the player's commands reach the live GameScene and play the tutorial through.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingSceneReachesGameSceneWithTheTopBarAndTheTutorial()
    {
        Play.Boot();
        Play.Do("run 10");
        var shown = Play.Show();

        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // A new save: 300 money and 100 diamonds on the top bar, the tutorial's dialog open.
        Assert.Contains("txtCoin1 \"300\"", shown);
        Assert.Contains("txtDiamond1 \"100\"", shown);
        Assert.Contains("dialogObj", shown);
        Assert.DoesNotContain("btnBuild", shown);
    }

    [Fact]
    public void TutorialWalksAndTapsThroughToTheHomeScreen()
    {
        Play.BootPastTutorial();

        Assert.Null(GameObject.Find("btnAllScreen"));
        Assert.Contains("btnBuild", Play.Show("Home"));
        Assert.True(GlobalData.Instance.saveDomain.guidDomain.isOverGuid);
        Assert.True(GlobalData.Instance.saveDomain.buildDict[2].isBuildDone);   // its build step paid for the tyres
    }
}
