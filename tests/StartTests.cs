// The start: the game boots through the example's builders, as `dotnet run --project example` does,
// and the player's commands reach the live GameScene.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void LoadingSceneReachesGameSceneWithTheTopBarAndTheTutorial()
    {
        StandIn.Reset();
        var dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        var shown = new StringWriter();
        var console = Console.Out;
        try
        {
            Scenes.Register();
            StandIn.Start("Load");
            ConsolePlayer.Execute("run 10");
            Console.SetOut(shown);
            ConsolePlayer.Execute("show");
        }
        finally { Console.SetOut(console); }

        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
        // A new save: 300 money and 100 diamonds on the top bar, the tutorial's first dialog open.
        Assert.Contains("txtCoin1 \"300\"", shown.ToString());
        Assert.Contains("txtDiamond1 \"100\"", shown.ToString());
        Assert.Contains("dialogObj", shown.ToString());
    }
}
