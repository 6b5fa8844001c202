/*
 * Drives the start scene through the main menu, the rate and exit dialogs, car browsing and
 * buying, video-ad rewards, and level selection. Checks are made on shown objects, saved prefs and
 * printed output. Clearing Advertisement.isInitialized switches ad-dependent paths. That flag is
 * not reset between tests, so a test that needs it set sets it itself.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class StartSceneTests : GameTest
{
    static readonly string[] MenuButtons = { "PlayButton", "RateButton", "MoreButton", "ExitButton" };
    /// <summary>
    /// Reads 0 when cash was never saved.
    /// </summary>
    static int Cash => PlayerPrefs.GetInt("Cash");
    /// <summary>
    /// Lists which of cars 0 to 3 are on screen. The screen should show exactly one.
    /// </summary>
    static int[] CarsShown() => Enumerable.Range(0, 4).Where(i => Shown("Car" + i)).ToArray();

    [Fact]
    public void MainMenuOpensAlone()
    {
        // IsReady must be true after Host.Start even though the flag was cleared first, so
        // starting the host is expected to initialize ads.
        Advertisement.isInitialized = false;
        Host.Start();
        Assert.True(Shown("MainMenuScene"));
        Assert.False(Shown("CarSelectionScene") || Shown("LevelSelectionScene") || Shown("rateDialouge") || Shown("exitDialouge"));
        Assert.All(MenuButtons, b => Assert.True(Shown(b)));
        Assert.True(Shown("BeachEnv(Clone)"));
        Assert.True(Advertisement.IsReady());
    }

    [Fact]
    public void RateOpensTheDialogAndTheStorePage()
    {
        Host.Start();
        Do("click rateButtonClicked");
        Assert.True(Shown("rateDialouge"));
        Assert.DoesNotContain(MenuButtons, Shown);
        // Printed must count the store page exactly once. After "later", the dialog is gone and
        // all four menu buttons are back.
        Do("click likeButtonClicked", "click laterButtonClicked");
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/details?id=com.example.game"));
        Assert.False(Shown("rateDialouge"));
        Assert.All(MenuButtons, b => Assert.True(Shown(b)));
    }

    [Fact]
    public void MoreGamesOpensTheDeveloperPage()
    {
        Host.Start();
        Do("click moreButtonClicked");
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio"));
    }

    [Fact]
    public void BackKeyAndExitOpenTheExitDialogWithAnAd()
    {
        Host.Start();
        // Host.Start has initialized Unity Ads, so the Escape path shows a Unity ad.
        Do("key Escape");
        Assert.True(Shown("exitDialouge"));
        Assert.False(Shown("PlayButton"));
        Assert.Equal(1, Printed("Unity Ads: ad shown"));
        Do("click noExitDialouge");
        Assert.False(Shown("exitDialouge"));
        Assert.True(Shown("PlayButton"));

        // With Unity Ads uninitialized, the exit button shows an AdMob interstitial instead. Each
        // ad's count being 1 shows that each path showed only its own ad.
        Advertisement.isInitialized = false;
        Do("click exitButtonClicked");
        Assert.True(Shown("exitDialouge"));
        Assert.Equal(1, Printed("AdMob: interstitial shown"));
        Do("click yesExitDialouge");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayShowsTheCarScreenAndDropsLoading()
    {
        Host.Start();
        Do("click playButtonClicked");
        Assert.True(Shown("CarSelectionScene") && Shown("Loading"));
        Assert.False(Shown("MainMenuScene"));
        Do("wait 0.6");
        Assert.False(Shown("Loading"));
    }

    [Fact]
    public void BrowsingWrapsAndShowsEachCarsStatus()
    {
        // Car 2 is marked owned. Browsing starts at car 0.
        PlayerPrefs.SetInt("Cash", 700);
        PlayerPrefs.SetInt("Car2Status", 1);
        OpenCarScreen();
        Assert.Equal(" 700", TextOf("CashText"));
        Assert.Equal(new[] { 0 }, CarsShown());
        // Going left from car 0 wraps to car 3. Car 3 is neither owned nor the default, so it
        // shows a lock and a price of 5000.
        Do("click LeftButtonClicked");
        Assert.Equal(new[] { 3 }, CarsShown());
        Assert.True(Shown("Locked") && Shown("BuyButton"));
        Assert.Equal("$ 5000", TextOf("CarPriceText"));
        Do("click RightButtonClicked");
        Assert.Equal(new[] { 0 }, CarsShown());
        Assert.False(Shown("Locked") || Shown("BuyButton"));
        Assert.Equal("", TextOf("CarPriceText"));
        // Going right from 3 wraps to 0, and two more steps reach car 2. Car 2 is unlocked by its
        // saved status.
        Do("click RightButtonClicked", "click RightButtonClicked");
        Assert.Equal(new[] { 2 }, CarsShown());
        Assert.False(Shown("Locked") || Shown("BuyButton"));
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWithEnoughCash()
    {
        PlayerPrefs.SetInt("Cash", 1500);
        OpenCarScreen();
        // Car 1 is bought with exactly 1500 cash. After "No", the balance is still 1500. After
        // "Yes", it drops to 0, so car 1 costs 1500.
        Do("click RightButtonClicked", "click BuyButtonClicked");
        Assert.True(Shown("BuyDialougebox"));
        Do("click NoBuyDialouge");
        Assert.False(Shown("BuyDialougebox"));
        Assert.Equal(1500, Cash);

        Do("click BuyButtonClicked", "click YesBuyDialouge");
        Assert.Equal(1, PlayerPrefs.GetInt("Car1Status"));
        Assert.Equal(0, Cash);
        Assert.Equal("0", TextOf("CashText"));
        Assert.False(Shown("Locked") || Shown("BuyButton") || Shown("BuyDialougebox"));

        // Car 2 costs 3000, which is more than the 0 left. The buy dialog never opens, and the car
        // stays locked with its price still visible.
        Do("click RightButtonClicked", "click BuyButtonClicked");
        Assert.True(Shown("NotEnoughCashDialouge"));
        Assert.False(Shown("BuyDialougebox"));
        Do("click OkNotEnoughCash");
        Assert.False(Shown("NotEnoughCashDialouge"));
        Assert.True(Shown("Locked") && Shown("BuyButton"));
        Assert.Equal("$ 3000", TextOf("CarPriceText"));
        Assert.True(Get<UnityEngine.UI.Text>("CarPriceText").enabled);
        Assert.Equal(0, PlayerPrefs.GetInt("Car2Status"));
    }

    [Fact]
    public void SelectingSavesAnOwnedCarAndSendsALockedOneToBuying()
    {
        PlayerPrefs.SetInt("Car2Status", 1);
        OpenCarScreen();
        // Car 1 is locked and cash is 0, so selecting it goes the buying route. That route shows
        // the not-enough-cash dialog and saves no selection, so the pref still reads -1.
        Do("click RightButtonClicked", "click SelectButtonClicked");
        Assert.True(Shown("NotEnoughCashDialouge") && Shown("CarSelectionScene"));
        Assert.Equal(-1, PlayerPrefs.GetInt("SelectedCar", -1));
        // Car 2 is owned, so selecting it saves index 2 and moves to the level screen.
        Do("click OkNotEnoughCash", "click RightButtonClicked", "click SelectButtonClicked");
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
        Assert.True(Shown("LevelSelectionScene"));
        Assert.False(Shown("CarSelectionScene"));
    }

    [Fact]
    public void VideoAdPaysCashOnlyWhenAnAdIsReady()
    {
        OpenCarScreen();
        Advertisement.isInitialized = false;
        // The short wait lets the screen update the video button. With no ad ready, the button
        // stays hidden and the click pays nothing.
        Do("wait 0.02", "click VideoAdForCash");
        Assert.False(Shown("WatchVideoButton"));
        Assert.Equal(0, Cash);

        Advertisement.isInitialized = true;
        // With an ad ready, one reward pays 500. "cashIncrease" then adds another 500, for 1000.
        Do("wait 0.02", "click VideoAdForCash");
        Assert.True(Shown("WatchVideoButton"));
        Assert.Equal(500, Cash);
        Assert.Equal("500", TextOf("CashText"));
        Do("click cashIncrease");
        Assert.Equal(1000, Cash);
    }

    [Fact]
    public void BackGoesOneScreenBack()
    {
        OpenLevelScreen();
        Do("click BackButtonClicked");
        Assert.True(Shown("CarSelectionScene"));
        Assert.False(Shown("LevelSelectionScene"));
        Do("click BackButtonClicked");
        Assert.True(Shown("MainMenuScene"));
        Assert.False(Shown("CarSelectionScene"));
    }

    [Fact]
    public void LevelScreenUnlocksCompletedLevelsAndLoadsTheChosenOne()
    {
        // A total of 3 unlocks level buttons 1 to 3.
        PlayerPrefs.SetInt("totalLevels", 3);
        OpenLevelScreen();
        Assert.Equal(new[] { 1, 2, 3 }, Unlocked());
        // Argument 2 stores level 3.
        Do("click LevelButtonClicked 2");
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.True(Shown("Loading"));
        // After 1.1 seconds, "pleaseWait" replaces "Loading". Half a second later, one Unity ad
        // has been shown, scene index 1 is loaded, and the level text reads "Level 3".
        Do("wait 1.1");
        Assert.True(Shown("pleaseWait"));
        Assert.False(Shown("Loading"));
        Do("wait 0.5");
        Assert.Equal(1, Printed("Unity Ads: ad shown"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("Level 3", TextOf("LevelText"));
    }
}
