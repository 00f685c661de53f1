/*
 * Checks the game's rules one at a time. Each test boots fresh through GameTest, sets data
 * directly (stars on maps, car speed, the store's pays flag, the back panel), then drives the
 * screens with Run. Each theory row pairs an input with the value the rule must give.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stubs;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on: stars, unlocks, the Play rule, fuel, coins, best time, routing and the store.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Rows give the card, the number of AI cars forced ahead, and the stars. Classics and WeedOut
    /// go 3, 2, 1, 0 by rank, while OneVsOne and TestDrive give 3 for first and none otherwise.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 3)]
    [InlineData(1, 1, 2)]
    [InlineData(1, 2, 1)]
    [InlineData(1, 3, 0)]
    [InlineData(3, 0, 3)]
    [InlineData(3, 1, 0)]
    [InlineData(4, 0, 3)]
    [InlineData(4, 1, 0)]
    [InlineData(5, 1, 2)]
    [InlineData(5, 2, 1)]
    public void StarsByRank_ClassicsOneVsOneTestDriveWeedOut(int card, int faster, int stars)
    {
        Boot(true);
        Enter(card);
        // Faster(n) puts n cars ahead, so the player finishes at rank n + 1. The stars must be
        // both the race's result and saved on the map.
        Faster(faster);
        Finish();
        Assert.Equal((faster + 1, stars, stars), (Race.playerAICarControll.rank, Race.star, Maps[card - 1].StarNum));
    }

    /// <summary>
    /// LimitTime ignores rank and rates the finish time against the 1:01 pass time. The player's
    /// top speed sets that time: 150 earns 3 stars and 80 earns none.
    /// </summary>
    [Theory]
    [InlineData(150, 3)]
    [InlineData(125, 2)]
    [InlineData(100, 1)]
    [InlineData(80, 0)]
    public void LimitTimeStarsByTimeUnderPassTime(float speed, int stars)
    {
        Boot(true);
        Enter(2);
        Assert.Equal("01:01", View<GameInfoView>().txtLimitTime.text);
        Race.playerCarControll.maxspeed = speed;
        Finish();
        Assert.Equal((stars, stars), (Race.star, Maps[1].StarNum));
    }

    [Fact]
    public void WeedOutDropsLastCarEvery20s_PlayerDroppedEndsRace()
    {
        Boot(true);
        Enter(5);
        // At second 19 the HUD counts 1 s to the next cut and hides the lap counter.
        Until(() => Race.second == 19);
        RCC_AICarController last = Race.cars.OrderBy(c => c.rank).Last();
        GameInfoView info = View<GameInfoView>();
        Assert.Equal((4, "1", true, false), (Race.cars.Count, info.txtNexteltminationTime.text, Shown(info.txtNexteltminationTime), Shown(info.txtLap)));
        Until(() => Race.second == 20);
        // At 20 s the last car is removed and destroyed, so the Unity object tests false, and the
        // race goes on with three.
        Assert.Equal((3, "/3", false, true), (Race.cars.Count, info.txtCarsNum.text, (bool)last, Race.start));
        Boot(true);
        Enter(5);
        // With three cars ahead the player is last, is cut at 20 s, and the race ends at rank 4
        // with no stars.
        Faster(3);
        Until(() => Race.second == 20);
        Assert.Equal((false, 4, 0), (Race.start, Race.playerAICarControll.rank, Race.star));
    }

    /// <summary>
    /// before is the star total on other tracks, and the race adds 3. So 17 + 3 = 20 unlocks Urban,
    /// 57 + 3 = 60 unlocks Club and so on, while 14 + 3 = 17 unlocks none.
    /// </summary>
    [Theory]
    [InlineData(14, "")]
    [InlineData(17, "Urban")]
    [InlineData(57, "Club")]
    [InlineData(117, "Profe")]
    [InlineData(197, "Classic")]
    public void StarsUnlockOneTierPerRaceAtItsLabelAndTracksAtTheirThreshold(int before, string tier)
    {
        Boot();
        // Gives 3 stars per track from Maps[1] onward and puts the rest on the last one: 17 gives
        // 3, 3, 3, 3, 3, 2 on Maps[1] to Maps[6].
        for (int i = 1, k = before; k > 0; i++, k -= 3) Maps[i].StarNum = Math.Min(3, k);
        Enter(1);
        Finish();
        int total = before + 3;
        Run("wait 2.1", "tap btnNext", "wait 1", "tap btnStart", "wait 1");
        // Only the newly reached tier loses its lock button, and Amateur never has one. Tracks
        // open up to total / 2 (20 stars give ids 0 to 10), plus each tier's first track.
        Assert.Equal(Tiers.Skip(1).Where(t => t != tier), Tiers.Where(t => Lock(t).gameObject.activeSelf));
        if (tier != "") Assert.Equal(total.ToString(), Label(tier).text);
        Assert.Equal(Enumerable.Range(0, total / 2 + 1).Union(new[] { 10, 36, 66, 95 }).OrderBy(i => i),
            Maps.Where(m => !m.Locked).Select(m => m.Id));
    }

    static readonly string[] Tiers = { "Amateur", "Urban", "Club", "Profe", "Classic" };
    /// <summary>
    /// Lock and Label fetch MapView fields by a name built from the tier, so a renamed field fails
    /// here at run time.
    /// </summary>
    static Button Lock(string tier) => (Button)typeof(MapView).GetField("btnUnLocked" + tier).GetValue(View<MapView>());
    static Text Label(string tier) => (Text)typeof(MapView).GetField("txtUnLocked" + tier).GetValue(View<MapView>());

    /// <summary>
    /// tier indexes Tiers, and firstTrack is the map id the picker must select after that tier
    /// unlocks.
    /// </summary>
    [Theory]
    [InlineData(1, 10)]
    [InlineData(2, 36)]
    [InlineData(3, 66)]
    [InlineData(4, 95)]
    public void DiamondsUnlockTierAndRefreshLocks(int tier, int firstTrack)
    {
        Boot();
        // Giving five diamonds over the price must leave exactly 5 after paying.
        Player.AddTickets(GameData.unLockedDiamond[tier] + 5);
        Run(ToTiers);
        Run("tap btnUnLocked" + Tiers[tier]);
        Assert.Equal((5, "5", "Unlocked successfully"), (Player.Tickets, View<MapView>().txtPlayerTickets.text, MessageWindow.Instance.txt.text));
        Assert.Equal(Tiers.Skip(1).Where(t => t != Tiers[tier]), Tiers.Where(t => Lock(t).gameObject.activeSelf));
        Assert.Equal((true, firstTrack), (Shown(View<MapView>().imgSelectGameMap), MapManager.Instance.currentMap.Id));
    }

    /// <summary>
    /// Rows give test mode, card, car, and whether Play is enabled. Card 2 is locked outside test
    /// mode, and card 8 refuses car 0 but takes car 5.
    /// </summary>
    [Theory]
    [InlineData(false, 2, 0, false)]
    [InlineData(true, 2, 0, true)]
    [InlineData(true, 8, 0, false)]
    [InlineData(true, 8, 5, true)]
    public void PlayNeedsUnlockedTrackAndAllowedCarClass(bool isTest, int card, int car, bool play)
    {
        Boot(isTest);
        CarManager.Instance.currentCar = CarManager.Instance.cars[car];
        Run(ToTiers);
        Run("tap btnAmateur", "wait 1", "tap btnCard " + card);
        Assert.Equal(play, View<MapView>().btnPlay.interactable);
    }

    [Fact]
    public void DriftRefillsOneASecondAndPickupsFillUpToTheTank()
    {
        Boot(true);
        Enter(1, "btnOk");
        // After 4 s the tank is full at 30 and the gauge reads 1.
        Run("wait 4");
        Assert.Equal((30f, 1f), (Race.fullTime, View<GameInfoView>().imgFuel.fillAmount));
        // Two taps burn nitro at level two until the tank is empty, so later gains are measured
        // from there.
        Run("tap btnFull", "tap btnFull");
        Until(() => !Race.useFull, 15);
        float fuel = Race.fullTime;
        int drifting = 0;
        List<float> pickups = new List<float>();
        // Over 600 frames, a frame gains 1/60 if the car was drifting before it and nothing
        // otherwise, except for exactly one pickup worth 10.
        for (int i = 0; i < 600; i++)
        {
            bool drift = Race.playerCarControll.driftingNow;
            Host.Frames(1);
            float gain = Race.fullTime - fuel;
            fuel = Race.fullTime;
            if (drift) drifting++;
            if (gain > 1) pickups.Add(gain);
            else Assert.Equal(drift ? 1 / 60f : 0, gain, 4);
        }
        Assert.True(drifting > 60);
        Assert.Equal(10, Assert.Single(pickups), 3);
    }

    [Fact]
    public void RaceCoinsPayStarsAirNitroAndSafeDrivingOnce()
    {
        Boot(true);
        Enter(1, "btnOk");
        Run("wait 3", "tap btnFull", "tap btnFull");
        Finish();
        Run("wait 2.1");
        OverView over = View<OverView>();
        // The air, nitro and safe-driving bonuses must all be non-zero. Nitro pays 5 per whole
        // second of boost, and coins total 300 plus the bonuses.
        int[] bonus = { int.Parse(over.txtFlyCoins.text), int.Parse(over.txtNitroCoins.text), int.Parse(over.txtSafeCoins.text) };
        Assert.DoesNotContain(0, bonus);
        Assert.Equal(((int)Race.useFullAllTime * 5, 300 + bonus.Sum()), (bonus[1], Player.Coins));
        Assert.Equal(Player.Coins.ToString(), over.txtCoins.text);
        // Another minute on the results page changes nothing, so the reward is paid only once.
        Run("wait 60");
        Assert.Equal((300 + bonus.Sum(), Player.Coins.ToString()), (Player.Coins, over.txtCoins.text));
    }

    [Theory]
    [InlineData(0)]
    [InlineData(30)]
    [InlineData(59)]
    public void BestTimeKeepsTheFasterAndShowsHundredths(int bestSecond)
    {
        Boot(true);
        Map map = Maps[0];
        map.BestSecond = bestSecond;
        // A stored best of zero counts as none and is replaced. A best of 30.50 beats this race
        // and is kept, while 59.50 is replaced.
        map.BestMillisecond = bestSecond == 0 ? 0 : 50;
        Enter(1);
        Finish();
        Run("wait 2.1");
        string time = View<OverView>().txtTime.text;
        Assert.Equal($"00:{Race.second:00}:{(int)(Race.millisecond * 100):00}", time);
        // The hundredths must be non-zero, so dropping them would fail this check.
        Assert.NotEqual("00", time.Substring(6));
        Run("tap btnNext", "wait 1", "tap btnStart", "wait 1", "tap btnAmateur", "wait 1", "tap btnCard 1");
        Assert.Equal(bestSecond == 30 ? "00:30:50" : time, View<MapView>().txtBestTime.text);
    }

    [Theory]
    [InlineData(BackPanel.Normal)]
    [InlineData(BackPanel.Cars)]
    [InlineData(BackPanel.Gift)]
    [InlineData(BackPanel.NextCar)]
    [InlineData(BackPanel.CarUP)]
    public void TitleMenuRoutesByBackPanel(BackPanel bp)
    {
        Boot();
        GameMgr.bp = bp;
        Run("wait 1");
        // Every panel but Normal opens the garage instead of the title. NextCar selects car 1,
        // CarUP opens the upgrade panel, and bp is cleared to Normal after use.
        Assert.Equal((bp == BackPanel.Normal, bp != BackPanel.Normal), (Open<MenuView>(), Open<CarsView>()));
        Assert.Equal((bp == BackPanel.NextCar ? 1 : 0, bp == BackPanel.CarUP), (CarManager.Instance.currentCar.id, Shown(View<CarsView>().imgUp)));
        Assert.Equal(BackPanel.Normal, GameMgr.bp);
    }

    /// <summary>
    /// Rows give the product, then the diamonds, nitro and unlocked cars it must deliver once paid.
    /// Gifts only unlock cars: 3, 4 or all 14.
    /// </summary>
    [Theory]
    [InlineData("100.diamonds", 100, 0, 1)]
    [InlineData("210.diamonds", 210, 0, 1)]
    [InlineData("340.diamonds", 340, 0, 1)]
    [InlineData("600.diamonds", 600, 0, 1)]
    [InlineData("950.diamonds", 950, 0, 1)]
    [InlineData("2000.diamonds", 2000, 0, 1)]
    [InlineData("3500.diamonds", 3500, 0, 1)]
    [InlineData("7500.diamonds", 7500, 0, 1)]
    [InlineData("gift1", 0, 0, 3)]
    [InlineData("gift2", 0, 0, 4)]
    [InlineData("gift3", 0, 0, 14)]
    [InlineData("30.nos", 0, 30, 1)]
    [InlineData("75.nos", 0, 75, 1)]
    [InlineData("150.nos", 0, 150, 1)]
    [InlineData("removeads", 0, 0, 1)]
    public void StoreDeliversEachProductOnlyWhenPaid(string id, int diamonds, int nos, int cars)
    {
        Boot();
        Run("wait 1", "tap btnPlay", "tap btnClose");
        // Diamond and nitro products are bought in the shop on their own pages; remove-ads is
        // bought from the garage.
        if (id != "removeads") Run("tap btnStart", id.EndsWith("nos") ? "tap btnGetNos" : "tap btnOpenShop");
        string tap = "tap btn" + (id == "removeads" ? "RemoveAds" : id);
        for (int paid = 0; paid < 2; paid++)
        {
            // The first pass is unpaid and must leave no diamonds or nitro and only the starting
            // car open; the second pass pays.
            StoreClass.pays = paid == 1;
            Run(tap);
            Assert.Equal((diamonds * paid, nos * paid, paid == 1 && id == "removeads"), (Player.Tickets, Player.Nos, Player.RemoveAds));
            Assert.Equal(paid == 0 ? 1 : cars, CarManager.Instance.cars.Count(c => !c.Locked));
        }
        Assert.False(CarManager.Instance.currentCar.Locked);
        // The remove-ads button in the garage hides only after removeads itself is bought.
        Assert.Equal(id != "removeads", View<CarsView>().btnRemoveAds.gameObject.activeSelf);
    }
}
