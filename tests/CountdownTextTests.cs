using MelroNia;
using UnityEngine;
using Xunit;

// The countdown text the pools show (AIPoolAuto), through the game's own singleton.
public class CountdownTextTests
{
    [Fact]
    public void SecondsBecomeHoursMinutesSecondsFromOneHourAndMinutesSecondsBelow()
    {
        StandIn.Reset();
        var f = EZSingleton<EZStringFormat>.Instance;
        Assert.Equal("01:02:05", f.TimeFormat(3725));
        Assert.Equal("01:15", f.TimeFormat(75));
        Assert.Equal("00:09", f.TimeFormat(9));
        Assert.Equal("00:00", f.TimeFormat(0));
    }
}
