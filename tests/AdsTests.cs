using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MelroNia;
using UnityEngine;
using Xunit;

// Rewarded ads through the ad SDK stand-in, and the launch report to the stats backend.
public class AdsTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "ads-" + Guid.NewGuid().ToString("N"));

    public AdsTests()
    {
        StandIn.Reset();
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("WEB_HOSTS", null);
        StandIn.Reset();
        Directory.Delete(dir, true);
    }

    static int FreePort()
    {
        // Port 0 lets the system pick an unused loopback port, which is read back and released for
        // the caller to use.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    // Frames until done, with real time for the HTTP round trips (10 s at most).
    static void StepUntil(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        // On a timeout the loop simply ends, so the caller's asserts report the failure.
        while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10)) { StandIn.Step(); Thread.Sleep(5); }
    }

    [Fact]
    public void WatchingAnAdOnTheAdScreenAddsAnHourOfDoubleIncome()
    {
        Play.BootPastTutorial();
        // A save just past the tutorial has no double-income time yet.
        Assert.Equal(0, GlobalData.Instance.saveDomain.allHaveTimeAD);

        Play.Do("click btnAD");
        Play.Do("run 1");
        Play.Do("click Canavs_AD(Clone)/panel/btnAD");
        Play.Do("run 1");

        // The video plays through (show, complete, reward, close), and 0.2 s later WatchSuccess.
        Assert.InRange(GlobalData.Instance.saveDomain.allHaveTimeAD, 3599, 3600);
        // An hour is 3600 s, and the lower bound of 3599 allows up to a second to have counted
        // down before the check.
        Assert.True(GlobalData.Instance.canADdouble);
    }

    [Fact]
    public void TheAdLoadedWhileAVideoPlaysIsKeptWhenTheVideoCloses()
    {
        Play.BootPastTutorial();
        Play.Do("click btnAD");
        Play.Do("run 1");
        string log = Play.Output("click Canavs_AD(Clone)/panel/btnAD", "run 1");

        // The completed video starts the next load; the close keeps what it loaded, asking for no other.
        Assert.Contains("rewardVideoAd close", log);
        // Only one output line may mention ttAd=, so the close must not start a second load.
        Assert.Single(log.Split('\n'), l => l.Contains("ttAd="));
    }

    [Fact]
    public void StartReportReachesTheStatsServer()
    {
        int port = FreePort();
        // The server binary is expected beside the test assembly, with the .exe suffix only on
        // Windows.
        var exe = Path.Combine(AppContext.BaseDirectory, OperatingSystem.IsWindows() ? "StatsServer.exe" : "StatsServer");
        var psi = new ProcessStartInfo(exe, port.ToString()) { RedirectStandardOutput = true, UseShellExecute = false };
        using var server = Process.Start(psi);
        try
        {
            // Reading the first line blocks until the server prints that it listens, so no report
            // is sent before it accepts connections.
            Assert.StartsWith("listening", server.StandardOutput.ReadLine());
            // Names the local server for stats.example; Dispose clears the variable again.
            Environment.SetEnvironmentVariable("WEB_HOSTS", "stats.example=http://127.0.0.1:" + port);

            EZNetworkUtil.Instance.PostStart();
            StepUntil(() => EZNetworkUtil.Instance.isStartSuccess);

            Assert.True(EZNetworkUtil.Instance.isStartSuccess);
            Assert.False(EZNetworkUtil.Instance.isStarting);
        }
        finally { server.Kill(); }
    }

    [Fact]
    public void WithNoServerGlobalDataTriesTheStartReportFiveTimes()
    {
        // The port has just been released, so nothing answers and every start report fails.
        Environment.SetEnvironmentVariable("WEB_HOSTS", "stats.example=http://127.0.0.1:" + FreePort());
        var log = new StringWriter();
        var stdout = Console.Out;
        // Output is captured to count attempts by their log line, and finally restores stdout even
        // if the steps throw.
        Console.SetOut(log);
        Func<int> tries = () => log.ToString().Split('\n').Count(l => l.Contains("数据启动数据传递完毕"));
        try
        {
            // Only a GlobalData component with an empty save is added, and no PostStart call is
            // made, so any reports come from GlobalData itself.
            var data = new GameObject("GlobalData").AddComponent<GlobalData>();
            data.saveDomain = new GameDataDomain();
            StepUntil(() => tries() >= 5);
            // Thirty more frames after the fifth try would let a sixth attempt show up if the
            // retries did not stop at five.
            for (int i = 0; i < 30; i++) { StandIn.Step(); Thread.Sleep(5); }
        }
        finally { Console.SetOut(stdout); }

        Assert.False(EZNetworkUtil.Instance.isStartSuccess);
        Assert.Equal(5, tries());
    }
}
