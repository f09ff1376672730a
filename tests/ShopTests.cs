// Jobs 4.1 (shop boosts bought with diamonds or a video), 4.5 (the helicopter investor and the left
// diamond ad, then the reward popup) and 2.3's ad icons on the home screen.
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ShopTests
{
    [Fact]
    public void DiamondsBuyAShopBoostLevel()
    {
        Play.BootPastTutorial();
        Play.Do("click btnShop");
        Play.Do("run 1");
        Play.Do("click btnBuyDiamond 2");
        Play.Do("run 1");

        // The second item, the carpool boost, goes up by its effect (0.05) for the 100 diamonds; the first stays.
        Assert.Contains("txtDes2 \"5 %\"", Play.Show("content"));
        Assert.Contains("txtDiamond1 \"0\"", Play.Show("Canvas_TopUI"));
        Assert.Equal(0.05f, GlobalData.Instance.saveDomain.shopDict[2].lv);
        Assert.Equal(0f, GlobalData.Instance.saveDomain.shopDict[1].lv);
    }

    [Fact]
    public void WithoutDiamondsAVideoBuysTheLevelAndItemsFollowTheBuiltLines()
    {
        Play.BootPastTutorial();
        Play.Do("click btnShop");
        Play.Do("run 1");
        var save = GlobalData.Instance.saveDomain;
        save.currency.diamond = 0;
        Play.Do("run 1");

        Assert.Contains("btnBuyDiamond [not interactable]", Play.Show("itemObj(Clone)"));
        Play.Do("click btnBuyDiamond");
        Play.Do("click btnBuyWatch");
        Play.Do("run 3");
        Assert.Equal(0.1f, save.shopDict[1].lv);
        Assert.Equal(0, save.currency.diamond);

        // Items 1-3 always, then the boosts of each line that exists: the chassis' and tyres' two each, not the frame's.
        string shown = Play.Show("Canvas_shop(Clone)");
        Assert.Equal(7, shown.Split('\n').Count(l => l.Contains("itemObj(Clone)")));
        Assert.Contains("底盘加工加速", shown);
        Assert.Contains("轮胎加工加速", shown);
        Assert.DoesNotContain("车架", shown);
    }

    [Fact]
    public void ASpeedUpBoughtByVideoShortensItsMachinesTimeAtOnce()
    {
        Play.BootPastTutorial();
        var spot = GameObject.Find("Line1Workers_1").GetComponent<LinkGroupSelector>();
        float before = spot.DelayTime;
        Play.Do("click btnShop");
        Play.Do("run 1");
        Play.Do("click btnBuyWatch 4");   // the chassis speed-up
        Play.Do("run 3");
        Assert.Equal(0.05f, GlobalData.Instance.saveDomain.shopDict[4].lv);
        Assert.Equal(before * 0.95f, spot.DelayTime, 3);
    }

    [Fact]
    public void AShopItemStopsAtMax()
    {
        Play.BootPastTutorial();
        Play.Do("click btnShop");
        Play.Do("run 1");
        for (int i = 0; i < 10; i++)
        {
            Play.Do("click btnBuyWatch");
            Play.Do("run 3");
        }

        // Ten videos: 100 %, the buy buttons give way to MAX.
        string item = Play.Show("itemObj(Clone)");
        Assert.Contains("txtDes2 \"100 %\"", item);
        Assert.Contains("btnMAX", item);
        Assert.DoesNotContain("btnBuy", item);
    }

    [Fact]
    public void AShopItemExactlyAtItsMaxShowsMax()
    {
        Play.BootPastTutorial();
        Play.Do("click btnShop");
        Play.Do("run 1");
        GlobalData.Instance.saveDomain.shopDict[1].lv = 1f;   // a save that holds the first item at its 100 %
        Play.Do("run 1");

        string item = Play.Show("itemObj(Clone)");
        Assert.Contains("btnMAX", item);
        Assert.DoesNotContain("btnBuy", item);
    }

    const string PopupAD = "click GUI/popup/Canvas_popup(Clone)/panel/btnAD";

    [Fact]
    public void TheHelicopterInvestorPaysItsCoinsForAVideoAndFliesAway()
    {
        Play.BootPastTutorial();
        Assert.Null(GameObject.Find("Helicopter"));
        Play.Do("run 121");
        // It flies in, and only once it has landed can it be tapped, beside the home screen's coin icon.
        Assert.NotNull(GameObject.Find("Helicopter"));
        Assert.Null(GameObject.Find("feijiClickObj"));
        Play.Do("run 7");
        Assert.Contains("adCoinObj", Play.Show("Home"));
        Play.Do("click feijiClickObj");
        Play.Do("run 1");
        string popup = Play.Show("popup");
        Assert.Contains("txtTitle \"投资者来了\"", popup);
        var award = BigInteger.Parse(Regex.Match(popup, "txtmoney \"\\+(\\d+)\"").Groups[1].Value);
        var money = GlobalData.Instance.GetMoney();

        Play.Do(PopupAD);
        Play.Do("run 3");
        Assert.InRange(GlobalData.Instance.GetMoney() - money, award, award + 9);   // and what a car sold meanwhile made
        Assert.DoesNotContain("Canvas_popup", Play.Show("popup"));
        Play.Do("run 12");
        Assert.Null(GameObject.Find("Helicopter"));
        // Its timer runs again: 120 s on, it comes back.
        Play.Do("run 121");
        Assert.NotNull(GameObject.Find("Helicopter"));
    }

    [Fact]
    public void TheLeftDiamondIconComesBackAfterCloseAndAVideoPaysTwoHundredDiamonds()
    {
        Play.BootPastTutorial();
        Assert.DoesNotContain("adDiaObj", Play.Show("Home"));
        Play.Do("run 131");
        Play.Do("click adDiaObj");
        Play.Do("run 1");
        Assert.Contains("txtmoney \"+200\"", Play.Show("popup"));

        // Closing pays nothing and hides the icon until its interval has run again.
        Play.Do("click GUI/popup/Canvas_popup(Clone)/panel/btnClose");
        Play.Do("run 125");
        Assert.DoesNotContain("adDiaObj", Play.Show("Home"));
        Assert.Equal(100, GlobalData.Instance.saveDomain.currency.diamond);
        Play.Do("run 10");
        Play.Do("click adDiaObj");
        Play.Do("run 1");
        Play.Do(PopupAD);
        Play.Do("run 3");
        Assert.Contains("txtDiamond1 \"300\"", Play.Show("Canvas_TopUI"));
        Assert.DoesNotContain("adDiaObj", Play.Show("Home"));
    }
}
