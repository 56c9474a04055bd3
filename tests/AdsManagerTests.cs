/*
 * Checks AdsManager's purchases, interstitial and rewarded-video choices, settings loading,
 * more-games popup and native dialogs by driving the game through GameTest. Each test sends
 * scripted Run commands or makes direct calls, then checks the returned log text, the Show()
 * screen lines, Cash and PlayerPrefs. booted holds the log written during startup, and Restart
 * boots again and replaces it. Only what persists through Restart, such as PlayerPrefs and the
 * current more-games package, survives into the checks made after it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>AdsManager across the scenes.</summary>
public class AdsManagerTests : GameTest
{
    [Fact]
    public void PurchaseSuccessGrantsEachProductOnceTheTestSetsBillingPaid()
    {
        // With answersPaid set, Purchaser reports every purchase as paid, so each click below
        // takes the success path instead of logging "was not paid" as in the other tests.
        Purchaser.Instance.answersPaid = true;
        // Play takes about 2 s to reach GamePlay, and the discount popup opens about 2.5 s after
        // that, so 4.8 s is enough for both.
        Run("click MenuHandler OnPlayButton", "wait 4.8", "click DiscountHandler OnNewAmountClick");
        Assert.Equal(1, PlayerPrefs.GetInt("Discount"));
        Assert.True(CostsManager.IsVUnLocked("C20"));

        // Clearing the prefs first removes anything the discount granted, so the cash checked
        // below is only what the five packs paid.
        PlayerPrefs.DeleteAll();
        Run("click UiHandler OnHomeClick", "click MenuHandler OnShopClick");
        for (int pack = 1; pack <= 5; pack++) Run("click ShopHandler PackClick " + pack);
        // The packs pay 5000 + 25000 + 50000 + 150000 + 250000 = 480000, so each pack was granted
        // exactly once.
        Assert.Equal(480000, Cash);
        Run("click ShopHandler OnBackClick", "click MenuHandler OnStoreClick", "click StoreHandler OnUnlockAllLevelsClick");
        Assert.True(Enumerable.Range(1, 20).All(i => CostsManager.IsVUnLocked("C" + i)));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAllVehicless"));
        // The no-ads purchase is also reported to analytics under its product id.
        Assert.Contains("[analytics] Crashlytics purchase com.examplestudio.policechase.noads", Run("click StoreHandler OnNoadsClick"));
        Restart();
        // No ad line appears at the next boot, so the no-ads purchase persists across a restart.
        Assert.DoesNotContain("[ad]", booted);
    }

    [Fact]
    public void InterstitialsFollowThePlacementsAlternateWaitTheDelayAndStopWithNoAds()
    {
        AdsManager ads = AdsManager.Instance;
        Assert.Contains("[ad] AdMob interstitial: none loaded", booted);
        // With the placements from the settings file, reaching InGame preloads an AdMob
        // interstitial, and the first LevelComplete shows it.
        Assert.Contains("[ad] AdMob interstitial loaded", Run(() => ads.SetStatus(ReachedPage.InGame)));
        Assert.Contains("[ad] AdMob interstitial shown", Run(() => ads.SetStatus(ReachedPage.LevelComplete)));
        // The next LevelComplete uses another network's rewarded video instead of an interstitial,
        // so AdMob and the other networks take turns.
        string others = Run(() => ads.SetStatus(ReachedPage.LevelComplete));
        Assert.Contains("[ad] AdMob rewarded video watched", others);
        Assert.DoesNotContain("interstitial", others);
        // This LevelFail shows nothing because fewer than adtoAdDelay (30 s) have passed since the
        // last ad. After 30.1 s the same page shows an ad again.
        Assert.DoesNotContain("[ad]", Run(() => ads.SetStatus(ReachedPage.LevelFail)));
        Run("wait 30.1");
        Assert.Contains("[ad] AdMob rewarded video watched", Run(() => ads.SetStatus(ReachedPage.LevelFail)));
        // The interstitial loaded at InGame has already been shown, so this AdMob attempt finds
        // none loaded.
        Assert.Contains("[ad] AdMob interstitial: none loaded", Run(() => ads.SetStatus(ReachedPage.LevelComplete)));

        // Once NoAdsRequired is "success", no page shows or loads an ad, even after the delay has
        // passed.
        PlayerPrefs.SetString("NoAdsRequired", "success");
        Run("wait 30.1");
        Assert.DoesNotContain("[ad]", Run(() => { ads.SetStatus(ReachedPage.InGame); ads.SetStatus(ReachedPage.LevelFail); }));
    }

    [Fact]
    public void RewardedVideosTryUnityOnTopElseAdMobFallBackToVungleAndPay()
    {
        Run("click MenuHandler OnStoreClick");
        // Each free-cash video pays 500. Online, AdMob serves the video.
        Assert.Contains("[ad] AdMob rewarded video watched", Run("click StoreHandler OnFreeCashClick"));
        Assert.Equal(500, Cash);
        // Offline, the AdMob video fails to load and Vungle serves it instead, bringing Cash to
        // 1000.
        string offline = Run("offline", "click StoreHandler OnFreeCashClick");
        Assert.Contains("[ad] AdMob rewarded video not loaded: offline", offline);
        Assert.Contains("[ad] Vungle rewarded video watched", offline);
        Assert.Equal(1000, Cash);
        // With isUnityVideoOnTop set, AdMob is not tried at all. Offline the video still comes
        // from Vungle, and the shop's Watch later pays 1000 (1500 + 1000 = 2500).
        AdsManager.Instance.isUnityVideoOnTop = true;
        offline = Run("click StoreHandler OnFreeCashClick");
        Assert.Contains("[ad] Vungle rewarded video watched", offline);
        Assert.DoesNotContain("AdMob", offline);
        string online = Run("online", "click StoreHandler OnBackClick", "click MenuHandler OnShopClick", "click ShopHandler Watch");
        Assert.Contains("[ad] Unity rewarded video watched", online);
        // Online, Unity serves the rewarded video without any skippable fallback.
        Assert.DoesNotContain("skippable", online);
        Assert.DoesNotContain("AdMob", online);
        Assert.Equal(2500, Cash);
    }

    [Fact]
    public void SettingsFileFillsEveryValueAndAMissingFileLeavesThemEmpty()
    {
        AdsManager ads = AdsManager.Instance;
        // The settings file is read at boot: eight product ids, rate and share levels, bonuses, ad
        // delays, placements and more-games rewards.
        Assert.Equal("com.examplestudio.policechase.allinclusive", ads.productIds[7].id);
        Assert.Equal(8, ads.productIds.Count);
        Assert.Equal(new[] { 2, 5, 9 }, ads.rateLevels);
        Assert.Equal(new[] { 3, 7 }, ads.shareLevels);
        Assert.Equal((5000, "CHASE5000", 1, 1000, 500), (ads.promoCoins, ads.promoSuccessCode, ads.PromoEnable, ads.rateBonus, ads.shareBonus));
        Assert.Equal((30f, 1f, 1f), (ads.adtoAdDelay, ads.levelCompleteAdDelay, ads.levelFailAdDelay));
        Assert.Equal(("0,1,2", "2,3", "Example Studio"), (ads.admobPlacementsInfo, ads.otherAdsPlacementsInfo, ads.moreGamesPackage));
        Assert.True(ads.isDiscountOn && !ads.isUnityVideoOnTop);
        Assert.Equal(500, ads.moreGamesPopupBundleIdsValues["com.examplestudio.truckparking"]);

        // With the streaming-assets path pointing nowhere, Boot logs a read error and leaves the
        // lists and strings empty instead of failing.
        string start = Run(() => { Application.streamingAssetsPath = "/nonexistent"; Game.Boot(); });
        Assert.Contains("[error] Settings couldn't be read", start);
        Assert.Empty(AdsManager.Instance.productIds);
        Assert.Equal("", AdsManager.Instance.rateMessage);
    }

    [Fact]
    public void MoreGamesPopupRewardsTheInstalledGameOnceAndMovesToTheNext()
    {
        Assert.Contains("MoreGamesPopupHandler/MoreGameButton", Show());
        // The popup starts with the first listed game and opens its store page.
        Assert.Contains("[url] market://details?id=com.examplestudio.citytaxi", Run("click MoreGamesPopupHandler OnMoreGameClick"));
        // An install is credited only on the resume that follows a click on the popup button, so
        // installing between two plain resumes earns nothing.
        Assert.DoesNotContain("[toast]", Run("resume", "install com.examplestudio.citytaxi", "resume"));
        string back = Run("click MoreGamesPopupHandler OnMoreGameClick", "resume");
        // The installed game pays its listed reward (1000 here), saved both as Cash and under
        // CoinsHave, and the popup moves on to the next game.
        Assert.Contains("[toast] Thank you for installing, You have earned 1000 coins", back);
        Assert.Equal(1000, Cash);
        Assert.Equal(1000, PlayerPrefs.GetInt("CoinsHave"));
        Assert.Equal("com.examplestudio.truckparking", AdsManager.Instance.currentPackageMoreGame);
        // A further resume pays nothing, so each install is rewarded once.
        Assert.DoesNotContain("[toast]", Run("resume"));

        Restart();
        // The current more-games package persists across a restart.
        Assert.Equal("com.examplestudio.truckparking", AdsManager.Instance.currentPackageMoreGame);
        Run("click MoreGamesPopupHandler OnMoreGameClick", "install com.examplestudio.truckparking", "resume");
        // Installed packages are stored '#'-joined in DownloadedGames. Once every listed game is
        // installed, the button is no longer shown.
        Assert.Equal("com.examplestudio.citytaxi#com.examplestudio.truckparking", PlayerPrefs.GetString("DownloadedGames"));
        Assert.DoesNotContain("MoreGameButton", string.Join("\n", Show()));
    }

    [Fact]
    public void NativeDialogsRunRateShareAndQuitOnYesOnly()
    {
        AdsManager ads = AdsManager.Instance;
        int coins = 0;
        // CoinsAddedEvent passes the running coin total, not the amount just added, so coins holds
        // the latest total.
        AdsManager.CoinsAddedEvent += total => coins = total;
        // rateLevels is {2, 5, 9}, so level 3 shows no rate dialog and level 2 does.
        Assert.Empty(Run(() => ads.ShowRateDialog(3)));
        Assert.Contains("[dialog] Police Chase: Enjoying the chase? Rate us five stars! [Ok] [Cancel]", Run(() => ads.ShowRateDialog(2)));
        Assert.DoesNotContain("[url]", Run("answer Cancel"));
        // The call without a level shows the dialog regardless of the level lists.
        ads.ShowRateDialog();
        Assert.Contains("[url] market://details?id=com.examplestudio.policechase", Run("answer Ok"));
        // Rating pays rateBonus (1000). Afterwards no rate dialog appears again, even without a
        // level.
        Assert.Equal(1000, coins);
        Assert.Empty(Run(() => ads.ShowRateDialog()));

        // shareLevels is {3, 7}, so only level 3 opens the share dialog. Sharing adds shareBonus
        // (500) to the total, giving 1500.
        Assert.Empty(Run(() => ads.ShowShareDialog(2)));
        ads.ShowShareDialog(3);
        Assert.Contains("[share]", Run("answer Share"));
        Assert.Equal(1500, coins);
        ads.ShowShareDialog();
        Run("answer Share");
        // A second share leaves CoinsHave at 1500, so the share bonus is paid once.
        Assert.Equal(1500, PlayerPrefs.GetInt("CoinsHave"));

        ads.ShowAlertDialog("Quit the game?", "Quit", "No", AlertType.Quit);
        // An alert of type Quit quits the app only on its positive answer.
        Assert.Contains("[app] quit", Run("answer Quit"));
        Assert.True(Engine.QuitRequested);
    }
}
