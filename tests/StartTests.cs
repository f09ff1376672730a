// The start: the game boots through the example's builders, as `dotnet run --project example` does,
// and the player's commands reach the live GameScene and play the tutorial through.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    static void Boot()
    {
        StandIn.Reset();
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N")));
        Scenes.Register();
        StandIn.Start("Load");
    }

    static string Show(string name = "")
    {
        var shown = new StringWriter();
        var console = Console.Out;
        Console.SetOut(shown);
        try { ConsolePlayer.Execute("show " + name); }
        finally { Console.SetOut(console); }
        return shown.ToString();
    }

    [Fact]
    public void LoadingSceneReachesGameSceneWithTheTopBarAndTheTutorial()
    {
        Boot();
        ConsolePlayer.Execute("run 10");
        var shown = Show();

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
        Boot();
        // The tutorial's car parks, its worker walks to the machine; then each tap moves it on.
        ConsolePlayer.Execute("run 30");
        for (int i = 0; i < 40 && GameObject.Find("btnAllScreen") != null; i++)
        {
            ConsolePlayer.Execute("click btnAllScreen");
            ConsolePlayer.Execute("run 3");
        }

        Assert.Null(GameObject.Find("btnAllScreen"));
        Assert.Contains("btnBuild", Show("Home"));
        Assert.True(GlobalData.Instance.saveDomain.guidDomain.isOverGuid);
    }
}
