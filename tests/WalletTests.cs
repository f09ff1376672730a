// Jobs 2.2 (wallet and top bar) and 2.6 (the "build available" exclamation mark).
using System.Numerics;
using Xunit;

public class WalletTests
{
    [Fact]
    public void TopBarCountsUpToTheNewBalance()
    {
        SaveTests.BootOn(SaveTests.Played("100"));
        GlobalData.Instance.AddMoneyK(900);
        GlobalData.Instance.AddDiamond(50);

        // After 0.2 s the counter is between the old 100 and the new 1000 (shown as 1K), so it
        // shows neither; by 0.7 s it has reached 1K.
        Play.Do("run 0.2");
        var shown = Play.Show("Canvas_TopUI");
        Assert.DoesNotContain("txtCoin1 \"100\"", shown);
        Assert.DoesNotContain("txtCoin1 \"1K\"", shown);
        Play.Do("run 0.5");
        shown = Play.Show("Canvas_TopUI");
        Assert.Contains("txtCoin1 \"1K\"", shown);
        // 150 is the save's diamonds plus the 50 just added.
        Assert.Contains("txtDiamond1 \"150\"", shown);
    }

    [Fact]
    public void SpendingNeedsTheBalanceAndDiamondsAreSharedByTheScenes()
    {
        var second = SaveTests.Played();
        second.currency.diamond = 50;
        SaveTests.BootOn(SaveTests.Played("100"), second);
        var wallet = GlobalData.Instance;

        // 101 is one over the balance of 100, so both the int and the BigInteger overloads refuse
        // it. Then 60 and 40 spend exactly the 100 and leave zero.
        Assert.False(wallet.MinusMoneyK(101));
        Assert.False(wallet.MinusMoneyK(new BigInteger(101)));
        Assert.True(wallet.MinusMoneyK(new BigInteger(60)));
        Assert.True(wallet.MinusMoneyK(40));
        Assert.Equal(BigInteger.Zero, wallet.GetMoney());

        // 150 counts the second save's 50 diamonds, which this wallet shares.
        Assert.Equal(150, wallet.GetDiamond());
        // 151 is one over 150 and is refused; 30 leaves 120.
        Assert.False(wallet.MinusDiamondK(151));
        Assert.True(wallet.MinusDiamondK(30));
        Assert.Equal(120, wallet.GetDiamond());

        // While coins fly to the top bar, its counter waits for them.
        Play.Do("run 1");
        // With isCanShowCoin off, the added 5 stays off the counter until it is switched back on.
        Canvas_TopUI.InstanceK.isCanShowCoin = false;
        wallet.AddMoneyK(5);
        Play.Do("run 1");
        Assert.Contains("txtCoin1 \"0\"", Play.Show("Canvas_TopUI"));
        Canvas_TopUI.InstanceK.isCanShowCoin = true;
        Play.Do("run 1");
        Assert.Contains("txtCoin1 \"5\"", Play.Show("Canvas_TopUI"));
    }

    [Fact]
    public void ExclamationShowsWhenTheNextBuildingIsAffordable()
    {
        // The second building costs 100.
        SaveTests.BootOn(SaveTests.Played("50"));
        Assert.DoesNotContain("ganTanHao", Play.Show("btnBuild"));

        // The balance of 100 now equals the cost, so the mark shows; at 99 it goes off again.
        GlobalData.Instance.AddMoneyK(50);
        Assert.Contains("ganTanHao", Play.Show("btnBuild"));
        GlobalData.Instance.MinusMoneyK(1);
        Assert.DoesNotContain("ganTanHao", Play.Show("btnBuild"));
    }

    [Fact]
    public void ExclamationStaysOffOnceEverythingIsBuilt()
    {
        var all = SaveTests.Played("999999999");
        // With every building built there is no next one, so no balance turns the mark on.
        foreach (var b in all.buildDict.Values) b.isBuildDone = true;
        SaveTests.BootOn(all);
        Assert.DoesNotContain("ganTanHao", Play.Show("btnBuild"));

        GlobalData.Instance.AddMoneyK(1);
        Assert.DoesNotContain("ganTanHao", Play.Show("btnBuild"));
    }
}
