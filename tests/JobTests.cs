/*
 * Drives the whole game through the GameTest base, one test per job the player can do. Boot starts
 * the program; Boot(true) is test mode, which J01 shows unlocks every track and car. Run feeds
 * script steps such as "tap name", "wait seconds", "pick", and "slide", and returns the text the
 * game logged so the asserts can search it. View, Open and Shown then read the screens back.
 * Inside one test, each step relies on the scene and screen the earlier steps left, so reordering
 * steps breaks the test.
 */
using System.Linq;
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test per job the game offers (start, title, garage, tracks, shop, races, nitro, pause, results, tutorial, saves), each from the program's start.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void J01_StartPlaysTutorialFirstThenAnimatesTitle_TestModeUnlocksAll()
    {
        // With guided false, the first start goes to the tutorial scene instead of the title.
        Boot(guided: false);
        Run("wait 1");
        Assert.Equal("Guide", Scene);
        // A default boot skips the tutorial, leaves some tracks locked, and logs the SDK start
        // within the first second.
        Boot();
        Assert.Contains(Maps, m => m.Locked);
        Assert.Contains("[sdk] game start", Run("wait 1"));
        Assert.True(Open<MenuView>());
        // Samples the tap-to-play font size over 70 frames; the title animation must swing it
        // across exactly 25 to 35.
        int[] sizes = Enumerable.Range(0, 70).Select(i => { Host.Frames(1); return View<MenuView>().txtTapToPlay.fontSize; }).ToArray();
        Assert.Equal((25, 35), (sizes.Min(), sizes.Max()));
        // Test mode must open every track, every car and every tier.
        Boot(true);
        Assert.DoesNotContain(Maps, m => m.Locked);
        Assert.DoesNotContain(CarManager.Instance.cars, c => c.Locked);
        Assert.False(Player.UrbanLocked || Player.ClubLocked || Player.ProfessionalLocked || Player.ClassicLocked);
    }

    [Fact]
    public void J02_TitleButtonsOpenPagesQuitAndGarage()
    {
        Reset();
        // On a 4:3 screen the canvas scaler must match width (0). After the final Boot, with its
        // default screen, it must give 1, matching height.
        Host.SetScreen(1024, 768);
        Start();
        Run("wait 1");
        ShareView share = View<ShareView>();
        Assert.Equal(0, Scaler());
        // Each store and web link is checked by the text it logs. "More" opens the share dialog as
        // an info page without a Yes button.
        string s = Run("tap btnGame1", "tap btnGame2", "tap btnOpenWeb", "tap btnMore");
        Assert.Contains("details?id=com.example.cargame", s);
        Assert.Contains("details?id=com.example.motogame", s);
        Assert.Contains("[OpenURL] https://games.example/", s);
        Assert.Equal(("MORE", false), (share.txtTitle.text, Shown(share.btnYes)));
        // Exit reuses the same dialog as a quit prompt with Yes shown. No closes it, and Yes logs
        // Application.Quit.
        Run("tap btnClose", "tap btnExit");
        Assert.Equal(("QUIT", true), (share.txtTitle.text, Shown(share.btnYes)));
        Run("tap btnNo");
        Assert.False(Open<ShareView>());
        Assert.Contains("[Application.Quit]", Run("tap btnExit", "tap btnYes"));
        // Play shows an interstitial, which is skipped here, then leaves the title for the garage.
        Assert.Contains("[ads] interstitial skipped", Run("tap btnPlay"));
        Assert.False(Open<MenuView>());
        Assert.True(Open<CarsView>());
        Boot();
        Assert.Equal(1, Scaler());
    }

    [Fact]
    public void J03_GarageShowsMoneyUpgradesUnpaidAdsPopupThriceAndSettings()
    {
        Boot();
        // Money is added before the title opens, so the garage shows it on entry.
        Player.AddCoins(500);
        Player.AddTickets(20);
        Player.AddNos(2);
        Run("wait 1", "tap btnPlay");
        CarsView cars = View<CarsView>();
        Assert.Equal(("500", "20", "2"), (cars.txtCoins.text, cars.txtTickets.text, cars.txtNos.text));
        // The store does not pay by default, so remove-ads stays off and its button stays visible.
        Assert.Contains("removeads not paid", Run("tap btnRemoveAds"));
        Assert.True(!Player.RemoveAds && Shown(cars.btnRemoveAds));
        // The upgrade panel for the starting car reads top speed 150 and fuel 30.
        Run("tap btnUp");
        Assert.Equal(("150", "30"), (cars.txtMaxSpeed.text, cars.txtFuel.text));
        Run("tap btnCloseUp");
        Assert.False(Shown(cars.imgUp));
        // The popularize popup shows on each of the first three garage entries and not on the
        // fourth. Closing it, going to the track picker and coming back makes one entry.
        for (int i = 0; i < 3; i++)
        {
            Assert.True(Open<PopularizeView>());
            Run("tap btnClose", "tap btnStart", "tap btnBack");
        }
        Assert.False(Open<PopularizeView>());
        // Settings are stored only when the panel closes. Before btnClose, the music source is
        // already at 0.5 and stopped (sound is muted), while Settings.MusicVolume still reads 1.
        Run("tap btnSet", "tap btnSound", "tap btnBlur", "pick dropCamera 2", "pick dropControl 1", "slide musicSlider 0.5", "slide soundSlider 0.25");
        Assert.Equal(("Off", "Off"), (View<SetView>().txtSound.text, View<SetView>().txtBlur.text));
        AudioSource music = SoundManager.Instance.musicAudioCSource;
        Assert.Equal((false, 0.5f, 1f), (music.isPlaying, music.volume, Settings.MusicVolume));
        Run("tap btnClose");
        SetManager sm = Settings;
        Assert.Equal((true, false, 2, 1, 0.5f, 0.25f), (sm.SoundMute, sm.Blur, sm.CameraType, sm.ControlType, sm.MusicVolume, sm.SoundVolume));
        Assert.False(Open<SetView>());
    }

    [Fact]
    public void J04_TrackPickerShowsTiersLocksCardsAndPlayRule()
    {
        Boot();
        // Run(ToTiers) brings the game from the title to the tier page of the track picker.
        Run(ToTiers);
        MapView map = View<MapView>();
        // A fresh Amateur tier has 0 of 30 stars and no unlock button; Urban is locked, and its
        // label reads 20.
        Assert.Equal(("0/30", "20"), (map.txtstarAmateur.text, map.txtUnLockedUrban.text));
        Assert.True(!Shown(map.btnUnLockedAmateur) && Shown(map.btnUnLockedUrban));
        // With no diamonds, unlocking fails with a message and opens the shop, and Urban stays
        // locked.
        Run("tap btnUnLockedUrban");
        Assert.Equal("NOT Enough Diamond", MessageWindow.Instance.txt.text);
        Assert.True(Open<ShopView>() && Player.UrbanLocked);
        Run("tap btnClose", "tap btnAmateur", "wait 1");
        // On a fresh boot the Amateur tier shows ten cards, nine of them with a lock icon.
        Assert.Equal((10, 9), (Count("btnCard"), Count("imgLocked")));
        // Pins the card layout positions, so any change to the grid spacing shows up here.
        Assert.Equal((new Vector3(0, -130, 0), new Vector3(296, 0, 0)), (map.mapList[1].transform.localPosition, map.mapList[2].transform.localPosition));
        // A locked card disables Play but still shows its description.
        Run("tap btnCard 2");
        Assert.Equal((false, "Beat the clock"), (map.btnPlay.interactable, map.txtMapDes.text));
        Run("tap btnCard 1");
        Assert.Equal((true, "00:00:00", "Any car"), (map.btnPlay.interactable, map.txtBestTime.text, map.txtLimitCar.text));
        // The limit-car label flashes. With the starting car it is white 0.4 s after selection;
        // with car 5 it turns red, which marks a car the track does not allow.
        Run("wait 0.4");
        Assert.Equal(Color.white, map.txtLimitCar.color);
        CarManager.Instance.currentCar = CarManager.Instance.cars[5];
        Run("tap btnCard 1", "wait 0.35");
        Assert.Equal(Color.red, map.txtLimitCar.color);
        // Back goes first from the card page to the tier page, then out to the garage.
        Run("tap btnBack");
        Assert.True(Shown(map.imgSelectGameLevel) && !Shown(map.imgSelectGameMap));
        Run("tap btnBack");
        Assert.True(!Open<MapView>() && Open<CarsView>());
    }

    /// <summary>
    /// Each button on the pre-race nitro offer: OK watches a rewarded ad worth 3 nitro, while
    /// Cancel and Close only show an interstitial and give none.
    /// </summary>
    [Theory]
    [InlineData("btnOk", 3, "[ads] rewarded video watched")]
    [InlineData("btnCancel", 0, "[ads] interstitial skipped")]
    [InlineData("btnClose", 0, "[ads] interstitial skipped")]
    public void J05_PlayOffersNosThenLoadsRace_FreeCoins(string offer, int nos, string ad)
    {
        Boot();
        Run(ToTiers);
        // btnGetFree gives 3000 coins, shown on the map page before Play opens the offer.
        Run("tap btnGetFree", "tap btnAmateur", "wait 1", "tap btnPlay");
        Assert.Equal((3000, "3000"), (Player.Coins, View<MapView>().txtPlayerCoins.text));
        Assert.True(Shown(View<MapView>().imgShowAdGetNos));
        Assert.Contains(ad, Run("tap " + offer));
        // The race scene is loaded a tenth of a second later, and the nitro count and HUD label
        // must agree.
        Run("wait 0.1");
        Assert.Equal(("Track1", nos, "X" + nos), (Scene, Player.Nos, View<GameInfoView>().txtNos.text));
    }

    [Fact]
    public void J06_ShopPagesBuyOnlyWhenPaid()
    {
        Boot();
        Run(ToTiers);
        ShopView shop = View<ShopView>();
        // btnGetNos opens the shop on its nitro page and hides the normal page.
        Run("tap btnGetNos");
        Assert.True(Shown(shop.imgNos) && !Shown(shop.imgNomal));
        // An unpaid purchase is logged and gives nothing. Once StoreClass.pays is true, the same
        // tap delivers.
        Assert.Contains("[store] purchase of 30.nos not paid", Run("tap btn30.nos"));
        Assert.Equal(0, Player.Nos);
        StoreClass.pays = true;
        Run("tap btn30.nos");
        Assert.Equal((30, "30", "Get 30 Nos"), (Player.Nos, shop.txtNos.text, MessageWindow.Instance.txt.text));
        Run("tap btnClose");
        // Closing the shop must refresh the map page's nitro label.
        Assert.Equal("30", View<MapView>().txtPlayerNos.text);
        // btnOpenShop opens the normal diamond page. The purchase is delivered because pays is
        // still true.
        Run("tap btnOpenShop", "tap btn100.diamonds");
        Assert.True(Shown(shop.imgNomal) && !Shown(shop.imgNos));
        Assert.Equal((100, "100"), (Player.Tickets, shop.txtTickets.text));
    }

    /// <summary>
    /// Rows give one Amateur card per mode and the number of cars that mode starts with.
    /// </summary>
    [Theory]
    [InlineData(1, "Classics", 4)]
    [InlineData(2, "LimitTime", 4)]
    [InlineData(3, "OneVsOne", 2)]
    [InlineData(4, "TestDrive", 4)]
    [InlineData(5, "WeedOut", 4)]
    public void J07_RaceInEachModeRunsFromLoaderToResults(int card, string mode, int cars)
    {
        Boot(true);
        Enter(card);
        GameInfoView info = View<GameInfoView>();
        // The race controller's class is GC_ plus the mode. Odd cards load Track1 and even cards
        // Track2: card 3 gives 2 - 3 % 2 = 1.
        Assert.Equal(("GC_" + mode, "Track" + (2 - card % 2)), (Race.GetType().Name, Scene));
        Assert.Equal((cars, "/" + cars), (Race.cars.Count, info.txtCarsNum.text));
        // After 5 s the HUD shows rank and pause, the clock is at 05 s, speed has reached the 150
        // top, and the lap is 1.
        Run("wait 5");
        Assert.True(Shown(info.txtRank) && Shown(View<GameView>().btnPause));
        Assert.Equal((5, "05:", "150", "1"), (Race.second, info.txtSecond.text, info.txtCurrentSpeed.text, info.txtLap.text));
        Assert.False(GamePlay.Instance.currentLevel.fireEndPos.activeSelf);
        // Waits for the race to end, failing at once if the hundredths field ever shows 100, since
        // it must stay within 0 to 99.
        Until(() => info.txtMilliSecond.text != "100" ? !Race.start : throw new Xunit.Sdk.XunitException("hundredths read 100"));
        // The player wins after three laps, and the finish fire turns on only at that point.
        Assert.Equal((3, "1"), (Race.playerAICarControll.lap, info.txtRank.text));
        Assert.True(GamePlay.Instance.currentLevel.fireEndPos.activeSelf);
        Run("wait 2.1");
        OverView over = View<OverView>();
        Assert.True(Shown(over.imgOverSettle));
        // The result time is minutes, seconds and hundredths, two digits each, with hundredths
        // truncated: 0.456 s gives 45.
        Assert.Equal($"{Race.minute:00}:{Race.second:00}:{(int)(Race.millisecond * 100):00}", over.txtTime.text);
        // A first place lights all three stars.
        Assert.Equal(3, over.stars.Count(s => s.color.Equals(Color.white)));
    }

    [Fact]
    public void J08_NitroTwoLevelsDrainAndRevert_NosRefills()
    {
        Boot(true);
        // Accepting the offer with btnOk starts the race with 3 nitro.
        Enter(1, "btnOk");
        RCC_CarControllerV3 car = Race.playerCarControll;
        // The first tap spends one charge and enters level one, with drain 1 and top speed 170. It
        // must not open the pause screen.
        Run("wait 4", "tap btnFull");
        Assert.Equal((2, "X2", 1f, 170f), (Player.Nos, View<GameInfoView>().txtNos.text, Race.decliningrate, car.maxspeed));
        Assert.False(Open<PauseView>());
        // A second tap while boosting goes to level two, with drain 2, top speed 190 and both
        // flames on.
        Run("tap btnFull");
        Assert.Equal((2f, 190f, true, true), (Race.decliningrate, car.maxspeed, car.Flame1.activeSelf, car.Flame2.activeSelf));
        float fuel = Race.fullTime;
        Run("wait 1");
        // One second at level two takes 3 from fullTime.
        Assert.InRange(Race.fullTime, fuel - 3.01f, fuel - 2.99f);
        // Waits up to 15 s for the tank to run dry, after which the boost reverts to rate 0 and
        // the base 150.
        Until(() => !Race.useFull, 15);
        Assert.Equal((0f, 150f, false, false), (Race.decliningrate, car.maxspeed, car.Flame1.activeSelf, car.Flame2.activeSelf));
        // A tap with an empty tank spends another charge and refills the tank to its 30 maximum.
        Run("tap btnFull");
        Assert.Equal(1, Player.Nos);
        Assert.InRange(Race.fullTime, 29.9f, 30);
    }

    [Fact]
    public void J09_WrongWayWarnsAfter2sAndResetsAfter2More()
    {
        Boot(true);
        Enter(1);
        Run("wait 5");
        RCC_AICarController ai = Race.playerAICarControll;
        // Disabling the car controller stops the car moving, so only its heading changes.
        Race.playerCarControll.enabled = false;
        // Turns the car to face against the current rank segment.
        ai.transform.rotation = Quaternion.LookRotation(-ai.currentDir);
        Image warning = View<GameInfoView>().imgNiXing;
        // The warning appears only after about 2 s of wrong way. About 2 s later the car is reset,
        // which hides the warning.
        Run("wait 1.9");
        Assert.False(Shown(warning));
        Run("wait 0.2");
        Assert.True(Shown(warning));
        Run("wait 1.8");
        Assert.True(Shown(warning));
        Run("wait 0.3");
        Assert.False(Shown(warning));
        // The reset puts the car on its current rank waypoint, facing along the segment.
        Assert.True(Vector3.Angle(ai.currentDir, ai.transform.forward) < 1);
        Assert.Equal(0, Vector3.Distance(ai.transform.position, GamePlay.Instance.rankWay.waypoints[ai.currentRankWaypoint].position), 3);
    }

    [Fact]
    public void J10_PauseResumesSetsUpRewardsRestartsAndLeaves()
    {
        Boot(true);
        Enter(1);
        PauseView pause = View<PauseView>();
        // Pausing sets the time scale to 0, so the race clock stands still.
        Run("wait 3", "tap btnPause");
        Assert.True(Shown(pause.imgPause) && !Open<GameView>());
        float clock = Race.millisecond;
        Run("wait 1");
        Assert.Equal((0f, clock), (Time.timeScale, Race.millisecond));
        Run("tap btnResume");
        Assert.True(Time.timeScale == 1 && Open<GameView>() && !Open<PauseView>());
        // Settings changed from the pause menu apply in the race at once. Camera type 1 is the FPS
        // view, and control type 2 turns on only the third controller.
        Run("tap btnPause", "tap btnShowSet", "pick dropCamera 1", "pick dropControl 2", "tap btnSound", "slide musicSlider 0.3", "tap btnCloseSet");
        Assert.Equal((RCC_Camera.CameraMode.FPS, 1, 2, true, 0.3f), (RCC_Camera.Instance.cameraMode, Settings.CameraType,
            Settings.ControlType, Settings.SoundMute, Settings.MusicVolume));
        Assert.Equal(new[] { false, false, true }, InputSystem.Instance.controllers.Select(c => c.activeSelf));
        // Tapping nitro with none left pauses the game and offers nitro, with every audio source
        // turned off while the offer shows.
        Run("tap btnResume", "tap btnFull");
        Assert.True(Shown(pause.imgNos) && Time.timeScale == 0 && Race.useFull);
        Assert.DoesNotContain(Object.FindObjectsOfType<AudioSource>(), a => a.enabled);
        Assert.Contains("[store] purchase of 75.nos not paid", Run("tap btnNos1"));
        Assert.Equal(0, Player.Nos);
        // The free-nitro ad gives 3 charges, even though the paid pack was refused.
        Run("tap btnGetFreeNos");
        Assert.Equal((3, "X3"), (Player.Nos, View<GameInfoView>().txtNos.text));
        // The pause screen also offers free nitro (3 more) and free coins (3000).
        Run("tap btnNosResume", "tap btnPause", "tap btnGetFreeNosP", "tap btnGetFreeCoins");
        Assert.Equal((6, 3000), (Player.Nos, Player.Coins));
        GameControll old = Race;
        // Restart builds a new race controller in Track1 with time running again.
        Run("tap btnRestart", "wait 0.1");
        Assert.True(Race != old && Race.start && Scene == "Track1" && Time.timeScale == 1);
        Run("tap btnPause", "tap btnMenu", "wait 1");
        Assert.Equal("Garage", Scene);
    }

    [Fact]
    public void J11_ResultsButtons()
    {
        Boot(true);
        Enter(1);
        // Results open 2.1 s after the finish.
        Finish();
        Run("wait 2.1");
        int coins = Player.Coins;
        // Rate and share both log the store page for the same app id, so it appears twice. The
        // rank and level buttons send the race's 3 stars to the leaderboard and the achievements.
        string s = Run("tap btnRate", "tap btnShare", "tap btnRank", "tap btnLevel", "tap btnGetFreeNos", "tap btnGetFreeCoins");
        Assert.Equal(2, s.Split("details?id=com.drift.car.traffic.racer.dctr").Length - 1);
        Assert.Contains("[services] leaderboard 1 requested with score 3", s);
        Assert.Contains("[services] achievements requested with score 3", s);
        // The results page also gives free nitro (3) and free coins (3000).
        Assert.Equal((3, coins + 3000), (Player.Nos, Player.Coins));
        GameControll old = Race;
        Run("tap btnRestart", "wait 0.1");
        Assert.True(Race != old && Race.start && Scene == "Track1");
        Finish();
        // Next-car returns to the garage with car 1 selected and named.
        Run("tap btnGarageNextCar", "wait 1");
        Assert.Equal(("Garage", 1, "Car 1"), (Scene, CarManager.Instance.currentCar.id, View<CarsView>().txtCarName.text));
    }

    [Fact]
    public void J12_TutorialAloneControlPickupsHintNitroThreeStars()
    {
        // The tutorial race runs alone with an empty tank and asks for a control scheme first.
        Boot(guided: false);
        Run("wait 1");
        GameView hud = View<GameView>();
        GuideView guide = View<GuideView>();
        Assert.Equal(("Guide", 1, 0f), (Scene, Race.cars.Count, Race.fullTime));
        Assert.True(Shown(guide.imgSelectControl) && !Shown(hud.btnFull));
        // Picking control 1 stores it, enables that controller and closes the picker.
        Run("tap btnControl1");
        Assert.Equal((1, true, false), (Settings.ControlType, InputSystem.Instance.controllers[1].activeSelf, Shown(guide.imgSelectControl)));
        Assert.True(Open<GameView>());
        float fuel = Race.fullTime;
        // Steps frame by frame, up to 600 frames, until fuel rises by at least 1 in a single frame
        // (a pickup); the jump must be exactly 3.
        for (int i = 0; i < 600 && Race.fullTime - fuel < 1; i++, Host.Frames(1)) fuel = Race.fullTime;
        Assert.Equal(fuel + 3, Race.fullTime, 3);
        // The nitro button and hint appear only once there is fuel. Tapping nitro hides the hint
        // and boosts to level one.
        Until(() => Shown(hud.btnFull));
        Assert.True(Race.start && Shown(guide.imgHint));
        Run("tap btnFull");
        Assert.Equal((false, 1f, 170f), (Shown(guide.imgHint), Race.decliningrate, Race.playerCarControll.maxspeed));
        Finish();
        // Finishing the tutorial gives three stars and marks it done, then Next goes to the
        // garage.
        Assert.Equal((3, true), (Race.star, Player.GuideEd));
        Run("wait 2.1", "tap btnNext", "wait 1");
        Assert.Equal("Garage", Scene);
    }

    [Fact]
    public void J13_ProgressSurvivesRestart()
    {
        Boot();
        // The added diamonds pay for Urban; the asserts below expect 50 left.
        Player.AddTickets(150);
        Run(ToTiers);
        Run("tap btnUnLockedUrban", "tap btnBack", "tap btnAmateur", "wait 1", "tap btnPlay", "tap btnOk", "wait 0.1");
        Finish();
        StoreClass.pays = true;
        // With pays true, remove-ads goes through. The settings are changed so that Restart can
        // check they were saved.
        Run("wait 2.1", "tap btnNext", "wait 1", "tap btnRemoveAds", "tap btnSet", "tap btnBlur", "pick dropCamera 2", "slide musicSlider 0.4", "tap btnClose");
        Map map = Maps[0];
        string best = Best();
        // Captures money, nitro, tier and track locks, stars, best times and settings before
        // Restart. All must come back equal, and the start count must rise by one.
        var saved = (Player.Coins, Player.Tickets, Player.Nos, Player.UrbanLocked, map.StarNum, Maps[1].Locked);
        var settings = (Settings.Blur, Settings.CameraType, Settings.MusicVolume);
        int starts = Player.StartNum;
        Assert.Equal((50, 3, false, 3, false), (saved.Tickets, saved.Nos, saved.UrbanLocked, saved.StarNum, saved.Locked));
        // The first race's best time has 39 seconds and 18 hundredths.
        Assert.Contains(":39:18", best);
        Restart();
        map = Maps[0];
        Assert.Equal(saved, (Player.Coins, Player.Tickets, Player.Nos, Player.UrbanLocked, map.StarNum, Maps[1].Locked));
        Assert.Equal(best, Best());
        Assert.Equal(settings, (Settings.Blur, Settings.CameraType, Settings.MusicVolume));
        Assert.Equal(starts + 1, Player.StartNum);
        Run("wait 1");
        // After Restart the garage scene opens on the title, and the bought remove-ads must hide
        // the garage's button.
        Assert.True(Scene == "Garage" && Open<MenuView>() && Player.RemoveAds);
        Run("tap btnPlay");
        Assert.False(Shown(View<CarsView>().btnRemoveAds));
    }

    /// <summary>
    /// Reads matchWidthOrHeight of the CanvasScaler on the menu's parent canvas, where 0 matches
    /// width and 1 matches height.
    /// </summary>
    static float Scaler() => View<MenuView>().transform.parent.GetComponent<CanvasScaler>().matchWidthOrHeight;

    /// <summary>
    /// Counts active objects with the given name, such as the cards and lock icons on the track
    /// page.
    /// </summary>
    static int Count(string name) => Host.Objects.Count(g => g.name == name && g.activeInHierarchy);

    /// <summary>
    /// Joins every map's best minute:second:millisecond into one string, so the whole best-time
    /// state can be compared at once.
    /// </summary>
    static string Best() => string.Join(" ", Maps.Select(m => $"{m.BestMinute}:{m.BestSecond}:{m.BestMillisecond}"));
}
