// Job 4.2 (recruit market): hiring with diamonds or a video, the refresh, the shop's recruit boost.
using System.Linq;
using UnityEngine;
using Xunit;

public class RecruitTests
{
    /// <summary>
    /// Only active cards count, so hidden slots under the recruit canvas are left out.
    /// </summary>
    static ItemRecruitUI[] Cards() =>
        GameObject.Find("Canvas_recruit(Clone)").GetComponentsInChildren<ItemRecruitUI>().Where(c => c.gameObject.activeInHierarchy).ToArray();

    [Fact]
    public void DiamondsHireARecruitWithItsCountdownIcon()
    {
        Play.BootPastTutorial();
        Play.Do("click btnRecruit");
        Play.Do("run 1");
        // Read before the click, so the asserts compare against what was offered.
        var card = Cards()[0].dataC;
        Play.Do("click btnBuyDiamond");
        Play.Do("run 2");

        // recruitDict is keyed by the card's itemType cast to RecruitItemTypeEnum, one hire per
        // kind.
        var hired = GlobalData.Instance.saveDomain.recruitDict[(RecruitItemTypeEnum)card.itemType];
        Assert.Equal(card.ID, hired.idK);
        Assert.Contains("txtDiamond1 \"0\"", Play.Show("Canvas_TopUI"));
        // The card shows it is hired and has no buy buttons left.
        string shown = Play.Show("itemObj(Clone)");
        Assert.Contains("buyDoneBtnObj", shown);
        Assert.DoesNotContain("btnBuy", shown);
        // Two seconds have run since the hire, so the countdown reads effectTime less 2: for
        // example, 58s for an effectTime of 60.
        Assert.Contains("txtCD \"" + (card.effectTime - 2) + "s\"", Play.Show("Canvas_FlowIcon"));
    }

    [Fact]
    public void HiresOfEveryKindRunTheirCountdownsSideBySide()
    {
        Play.BootPastTutorial();
        Play.Do("click btnRecruit");
        Play.Do("run 1");
        // One table row per itemType; each row is forced onto the first card after a refresh and
        // bought with the 200 diamonds added in that round.
        foreach (var row in TabToySpace.MelroNia.EZTable.Instance.GameTable.RecuitData.GroupBy(r => r.itemType).Select(g => g.First()))
        {
            GlobalData.Instance.AddDiamond(200);
            Play.Do("click btnFresh");
            Play.Do("run 1");
            Cards()[0].UpdateUI(row);
            Play.Do("click btnBuyDiamond");
            Play.Do("run 1");
        }

        // Seven kinds give seven entries and seven countdown lines at once, none replacing
        // another.
        Assert.Equal(7, GlobalData.Instance.saveDomain.recruitDict.Count);
        Assert.Equal(7, Play.Show("Canvas_FlowIcon").Split('\n').Count(l => l.Contains("txtCD")));
    }

    [Fact]
    public void RefreshCostsAHundredDiamondsAndNeverDealsTheHiredRecruit()
    {
        Play.BootPastTutorial();
        Play.Do("click btnRecruit");
        Play.Do("run 1");
        int hired = Cards()[0].dataC.ID;
        Play.Do("click btnBuyDiamond");
        Play.Do("run 1");

        // No diamonds left: the refresh button is grey and deals nothing.
        var dealt = Cards();
        Assert.Contains("btnFresh [not interactable]", Play.Show("Canvas_recruit(Clone)"));
        Play.Do("click btnFresh");
        Play.Do("run 1");
        // Assert.Equal compares the two arrays element by element, so the same card objects must
        // still be shown.
        Assert.Equal(dealt, Cards());

        // Exactly the refresh price, which leaves 0 after it.
        GlobalData.Instance.AddDiamond(100);
        Play.Do("run 1");
        Play.Do("click btnFresh");
        Play.Do("run 1");
        var ids = Cards().Select(c => c.dataC.ID).ToArray();
        Assert.Equal(0, GlobalData.Instance.saveDomain.currency.diamond);
        Assert.Equal(4, ids.Distinct().Count());
        Assert.DoesNotContain(hired, ids);
        // The refresh replaces the card objects themselves, not just their data.
        Assert.Empty(Cards().Intersect(dealt));
    }

    [Fact]
    public void AVideoHiresAndTheShopRecruitBoostRaisesTheEffect()
    {
        Play.BootPastTutorial();
        // The shop's first item, the recruit boost, bought for all 100 diamonds: +10 %.
        Play.Do("click btnShop");
        Play.Do("run 1");
        Play.Do("click btnBuyDiamond");
        Play.Do("click btnRecruit");
        Play.Do("run 1");
        var card = Cards().First(c => c.dataC.DesPiPei == "");
        // Renamed so the click command can reach this card's video button by a name no other
        // object has.
        card.btnBuyAD.name = "hire";
        Play.Do("click hire");
        Play.Do("run 3");

        var hired = GlobalData.Instance.saveDomain.recruitDict[(RecruitItemTypeEnum)card.dataC.itemType];
        Assert.Equal(card.dataC.ID, hired.idK);
        // Compared to 4 decimal places: an effectVal of 0.2 must become 0.22.
        Assert.Equal(card.dataC.effectVal * 1.1f, hired.effectVal, 4);
        Assert.Equal(0, GlobalData.Instance.saveDomain.currency.diamond);
    }

    [Fact]
    public void AnEntranceHireShortensEveryBoughtGate()
    {
        Play.BootPastTutorial();
        GlobalData.Instance.AddMoneyK(100000000);
        Play.Do("click Gate");
        Play.Do("run 1");
        for (int i = 0; i < 4; i++)
        {
            Play.Do("click rukouItemObj(Clone)/btnBuy");
            Play.Do("run 1");
        }
        Play.Do("click btnRecruit");
        Play.Do("run 1");
        // The first card dealt as the entrance hire (+10 %), bought for the 100 diamonds.
        Cards()[0].UpdateUI(TabToySpace.MelroNia.EZTable.Instance.GameTable.RecuitDataByID[1]);
        Play.Do("click btnBuyDiamond");
        Play.Do("run 1");

        // Gates 2-5, at level 1, let 6 a minute through, plus 10 %.
        var gates = Enumerable.Range(2, 4).Select(i => GameObject.Find("PassengerMP1_" + i).GetComponent<LinkGroupSelector>().DelayTime);
        Assert.All(gates, t => Assert.Equal(60f / 6.6f, t, 3));
    }
}
