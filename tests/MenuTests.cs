/*
 * Checks the Menu scene: first-launch and later-launch state, welcome and daily bonuses, settings
 * and promo code, store and shop billing, rate, share and social rewards, sign-in, more games and
 * the loading screen. Each test starts from a fresh boot whose log is in booted. Restart boots
 * again while keeping PlayerPrefs, so the checks after it show which choices persist. Most checks
 * compare Show() screen lines, Run logs, Cash and PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The Menu scene.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void StartShowsSavedCashSignInRateButtonMusicWelcomeBonusAdAndInstallReport()
    {
        Assert.Contains("[sign-in] signed in", booted);
        Assert.Contains("[ad] AdMob interstitial: none loaded", booted);
        // The install count cannot be raised at boot, so CountIncreasedOnInstall stays unset.
        Assert.Contains("[log] Download count couldn't be increased", booted);
        Assert.False(PlayerPrefs.HasKey("CountIncreasedOnInstall"));
        // A first launch shows 0 cash, the signed-in label, the rate button, menu music and the
        // welcome bonus.
        string[] screen = Show();
        Assert.Contains("MenuHandler/CashInfo/TotalCash \"0\"", screen);
        Assert.Contains("MenuHandler/SignIn \"Sign Out\"", screen);
        Assert.Contains("MenuHandler/RateButton", screen);
        Assert.Contains("PoliceCarSounds/MenuGamePlayAC (plays MenuBg)", screen);
        Assert.Contains("MenuHandler/WelcomeBonus", screen);

        Run("click WelcomeBonus OnClaimClick", "click MenuHandler OnRateClick", "click Rate RateClick");
        // After claiming, rating and restarting, no sign-in happens at boot. The menu shows 200
        // cash, the Sign In label, a disabled rate button and no welcome bonus.
        Restart();
        Assert.DoesNotContain("[sign-in]", booted);
        screen = Show();
        Assert.Contains("MenuHandler/CashInfo/TotalCash \"200\"", screen);
        Assert.Contains("MenuHandler/SignIn \"Sign In\"", screen);
        Assert.Contains("MenuHandler/RateButton [off]", screen);
        Assert.DoesNotContain("MenuHandler/WelcomeBonus", screen);
    }

    [Fact]
    public void WelcomeBonusPaysOnceThenDailyBonusOpensTwoSecondsIntoTheMenu()
    {
        string claimed = Run("click WelcomeBonus OnClaimClick");
        Assert.Contains("[toast] 200 Cash Added Successfully", claimed);
        // The welcome bonus pays 200 once, unlocks achievement 0 and hides itself.
        Assert.Contains("[achievement] 0 unlocked", claimed);
        Assert.Equal(200, Cash);
        Assert.DoesNotContain("MenuHandler/WelcomeBonus", Show());

        Restart();
        // From the next launch on, the daily bonus opens between 1.8 s and 2.1 s into the menu.
        Run("wait 1.8");
        Assert.DoesNotContain("MenuHandler/DailyBonus", Show());
        Run("wait 0.3");
        Assert.Contains("MenuHandler/DailyBonus", Show());
    }

    [Fact]
    public void DailyBonusPaysTheCurrentDayAndReopensAfterTwentyFourHours()
    {
        Run("click WelcomeBonus OnClaimClick");
        Restart();
        Run("wait 2.1");
        string[] screen = Show();
        // Only the current day's button is enabled. Day 0 pays 500 (200 + 500 = 700) and resets
        // the timer to about 0.
        Assert.Contains("MenuHandler/DailyBonus/DaysClaimButtons0", screen);
        Assert.Contains("MenuHandler/DailyBonus/DaysClaimButtons1 [off]", screen);
        Assert.Contains("[toast] 500 Cash Added Successfully", Run("click DailyBonus ClaimButtonClick 0"));
        Assert.Equal(700, Cash);
        Assert.DoesNotContain("MenuHandler/DailyBonus", Show());
        Assert.InRange(DailyBonus.GetTimer(), 0, 0.01);

        Restart();
        Run("wait 2.1");
        // Within 24 hours of a claim the popup stays closed.
        Assert.DoesNotContain("MenuHandler/DailyBonus", Show());
        // Moving the saved claim time 25 hours back reopens the popup with day 1 active.
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-25).ToString());
        Restart();
        Assert.Contains("MenuHandler/DailyBonus/DaysClaimButtons1", Show());
        Run("click DailyBonus ClaimButtonClick 1");
        // Day 1 pays 1500 (700 + 1500 = 2200), and DailyBonusClaim becomes 2.
        Assert.Equal(2200, Cash);
        Assert.Equal(2, PlayerPrefs.GetInt("DailyBonusClaim"));
    }

    [Fact]
    public void SettingsSoundPromoCodePlusMoreGamesAndBack()
    {
        Run("click MenuHandler OnSettingsClick", "click SettingsHandler OnSoundOnClick");
        // The sound-on button mutes. The muted state survives a restart, and the menu music then
        // does not play.
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("MenuHandler/SettingsHandler/SoundOff", Show());
        Restart();
        Assert.Equal(0, AudioListener.volume);
        Assert.DoesNotContain("(plays MenuBg)", string.Join("\n", Show()));
        Run("click MenuHandler OnSettingsClick", "click SettingsHandler OnSoundOffClick");
        Assert.Equal(1, AudioListener.volume);
        // The sound-off button unmutes and saves 1 under policeCarImpossibleSounds.
        Assert.Equal(1, PlayerPrefs.GetInt("policeCarImpossibleSounds"));

        Assert.Contains("MenuHandler/SettingsHandler/PromoButton/PromoText \"Promo Code\"", Show());
        // Empty and partial codes are rejected. "chase5000" matches CHASE5000 despite its case and
        // pays promoCoins (5000), and the code is then rejected as already used.
        Assert.Contains("[toast] Invalid code entered", Run("click SettingsHandler onPromoCodeClick", "answer"));
        Assert.Contains("[toast] Invalid code entered", Run("click SettingsHandler onPromoCodeClick", "answer CHASE"));
        Assert.Contains("[toast] Promo code applied successfully", Run("click SettingsHandler onPromoCodeClick", "answer chase5000"));
        Assert.Contains("[toast] Promo code is valid for one time", Run("click SettingsHandler onPromoCodeClick", "answer CHASE5000"));
        Assert.Equal(5000, Cash);

        Assert.Contains("[url] market://search?q=pub:Example Studio", Run("click SettingsHandler OnMoreGames"));
        // Plus opens the shop, and Back closes settings without closing the shop.
        Run("click SettingsHandler OnPlusButtonClick", "click SettingsHandler OnBackClick");
        string[] screen = Show();
        Assert.Contains("MenuHandler/ShopHandler", screen);
        Assert.DoesNotContain("MenuHandler/SettingsHandler", screen);
    }

    [Fact]
    public void PromoButtonHiddenWhenPromoDisabled()
    {
        // With PromoEnable at 0, the promo button and its text are hidden.
        AdsManager.Instance.PromoEnable = 0;
        Run("click MenuHandler OnSettingsClick");
        string[] screen = Show();
        Assert.Contains("MenuHandler/SettingsHandler/PromoButton [off]", screen);
        Assert.Contains("MenuHandler/SettingsHandler/PromoButton/PromoText \"Promo Code\" [off]", screen);
    }

    [Fact]
    public void StoreLabelsBillingUnpaidFreeCashAndOwnedButtonsDisabled()
    {
        string id = AdsManager.Instance.productIds[1].id;
        // A price saved under a product id is shown on its store button. Products without a price
        // show BUY.
        PlayerPrefs.SetString(id, "$4.99");
        Run("click MenuHandler OnStoreClick");
        string[] screen = Show();
        Assert.Contains("MenuHandler/StoreHandler/NoAdsButt/StoreAmount0 \"BUY\"", screen);
        Assert.Contains("MenuHandler/StoreHandler/unlockAllButt/StoreAmount1 \"$4.99\"", screen);
        // Unpaid purchases grant nothing: no NoAds flag and no vehicle unlock.
        Assert.Contains("[billing] com.examplestudio.policechase.noads was not paid: nothing granted", Run("click StoreHandler OnNoadsClick"));
        Assert.Contains("[billing] " + id + " was not paid", Run("click StoreHandler OnUnlockAllLevelsClick"));
        Assert.Equal(0, PlayerPrefs.GetInt("NoAds"));
        Assert.False(CostsManager.IsVUnLocked("C2"));
        Assert.Contains("[toast] 500 Cash Added Successfully", Run("click StoreHandler OnFreeCashClick"));
        Assert.Equal(500, Cash);

        Purchaser.Instance.answersPaid = true;
        // Once paid, the no-ads and unlock-all buttons are disabled when the store reopens.
        Run("click StoreHandler OnNoadsClick", "click StoreHandler OnUnlockAllLevelsClick", "click StoreHandler OnBackClick", "click MenuHandler OnStoreClick");
        screen = Show();
        Assert.Contains("MenuHandler/StoreHandler/NoAdsButt [off]", screen);
        Assert.Contains("MenuHandler/StoreHandler/unlockAllButt [off]", screen);
    }

    [Fact]
    public void ShopPacksGoToBillingAndWatchPaysThousand()
    {
        Run("click MenuHandler OnShopClick");
        Assert.Contains("MenuHandler/ShopHandler/PackButton5/Packs4 \"BUY\"", Show());
        string[] products = { "cash5000", "cash25000", "cash50000", "cash150000", "cash250000" };
        // Packs 1 to 5 map to the five cash products in order. Pack 0 starts no billing.
        for (int pack = 1; pack <= 5; pack++)
            Assert.Contains(products[pack - 1] + " was not paid", Run("click ShopHandler PackClick " + pack));
        Assert.DoesNotContain("[billing]", Run("click ShopHandler PackClick 0"));
        // The driver cannot click AdsManager because it has no buttons, so PurchaseSuccess is not
        // reachable this way.
        Assert.Contains("[start] AdsManager has no buttons", Run("click AdsManager PurchaseSuccess com.examplestudio.policechase.cash250000"));
        // Watch in the shop pays 1000.
        Assert.Contains("[toast] 1000 Cash Added Successfully", Run("click ShopHandler Watch"));
        Assert.Contains("MenuHandler/ShopHandler/TotalCash \"1000\"", Show());
    }

    [Fact]
    public void RatePopupYesRateNotNowAndNo()
    {
        Run("click MenuHandler OnRateClick", "click Rate Yes");
        string[] screen = Show();
        // Yes replaces the question with the final rate prompt.
        Assert.Contains("MenuHandler/Rate/FinalRate \"Please rate us 5 stars!\"", screen);
        Assert.DoesNotContain("MenuHandler/Rate/anims1 \"Do you like the game?\"", screen);
        string rated = Run("click Rate RateClick");
        Assert.Contains("[url] market://details?id=com.examplestudio.policechase", rated);
        // Rating pays 1000 coins once. A second rating adds none, and CoinsHave stays 1000.
        Assert.Contains("[toast] 1000 Coins added successfully", rated);
        Assert.Contains("MenuHandler/RateButton [off]", Show());
        Assert.DoesNotContain("Coins added", Run("click MenuHandler OnRateClick", "click Rate RateClick"));
        Assert.Equal(1000, PlayerPrefs.GetInt("CoinsHave"));

        Run("click MenuHandler OnRateClick", "click Rate NotNow");
        Assert.Contains("MenuHandler/Share1/ShareTxt \"Share the game with your friends and earn a bonus!\"", Show());
        Assert.Contains("[share]", Run("click Share1 OnShareClick"));
        // Not Now opens the share popup. Sharing adds 500, the only amount counted in Cash here,
        // since the rate coins are checked through CoinsHave.
        Assert.Equal(500, Cash);
        Run("click MenuHandler OnRateClick", "click Rate NotNow", "click Share1 OnShareClose");
        Assert.DoesNotContain("MenuHandler/Share1", Show());
        Run("click MenuHandler OnRateClick", "click Rate No");
        // No closes the rate popup without opening anything.
        Assert.DoesNotContain("MenuHandler/Rate", Show());
    }

    [Fact]
    public void SocialButtonsPayOncePerNetworkAndNothingOffline()
    {
        Assert.Contains("[url] https://www.facebook.com/examplestudio/", Run("click SB Click 0"));
        // A social button pays 500 at once and opens its page. The toast follows 1 s later, and
        // the button is disabled after that.
        Assert.Equal(500, Cash);
        Assert.Contains("MenuHandler/SB/SocialButtons0", Show());
        Assert.Contains("[toast] 500 Cash Added Successfully", Run("wait 1"));
        Assert.Contains("MenuHandler/SB/SocialButtons0 [off]", Show());
        Run("click SB Click 3");
        Restart();
        string[] screen = Show();
        // Used social buttons stay disabled across a restart, while the others stay enabled.
        Assert.Contains("MenuHandler/SB/SocialButtons3 [off]", screen);
        Assert.Contains("MenuHandler/SB/SocialButtons1", screen);

        // Offline, a social button opens nothing and pays nothing (1000 = 500 + 500 from the two
        // earlier buttons), and it stays enabled.
        Assert.DoesNotContain("[url]", Run("offline", "click SB Click 1", "wait 1"));
        Assert.Equal(1000, Cash);
        Assert.Contains("MenuHandler/SB/SocialButtons1", Show());
    }

    [Fact]
    public void PlayGamesSignInOutAchievementsAndLeaderboard()
    {
        // The sign-in button toggles between signing out and signing in and updates its label.
        Assert.Contains("[sign-in] signed out", Run("click MenuHandler OnGplusClick"));
        Assert.Contains("MenuHandler/SignIn \"Sign In\"", Show());
        Run("click MenuHandler OnGplusClick");
        Assert.Contains("MenuHandler/SignIn \"Sign Out\"", Show());
        Assert.Contains("[sign-in] achievements shown", Run("click MenuHandler OnAchievementsClick"));
        Assert.Contains("[sign-in] leaderboard shown", Run("click MenuHandler OnLeaderBoardClick"));
    }

    [Fact]
    public void MoreGamesOpensThePublisherPage()
    {
        // The menu's more-games button uses moreGamesPackage as a publisher search, or as a
        // details page when it holds a package id.
        Assert.Contains("[url] market://search?q=pub:Example Studio", Run("click MenuHandler OnMoreGamesClick"));
        Assert.Contains("[url] market://search?q=pub:", Run("click MenuHandler OnStoreClick", "click StoreHandler OnMoreGameClick"));
        Assert.Contains("[url] market://search?q=pub:", Run("click MenuHandler OnShopClick", "click ShopHandler MoreGames"));
        AdsManager.Instance.moreGamesPackage = "com.examplestudio.citytaxi";
        Assert.Contains("[url] market://details?id=com.examplestudio.citytaxi", Run("click MenuHandler OnMoreGamesClick"));
    }

    [Fact]
    public void PlayShowsALoadingFactThenTheGame()
    {
        Assert.Contains("[scene] Loading", Run("click MenuHandler OnPlayButton", "wait 0.1"));
        // The loading fact is taken from between the quotes of the screen line and must be one of
        // Facts.
        string fact = Array.Find(Show(), line => line.StartsWith("LoadingFacts/factText")).Split('"')[1];
        Assert.Contains(fact, UnityEngine.Object.FindObjectOfType<LoadingFacts>().Facts);
        // GamePlay loads between 1.9 s and 2.1 s after Play.
        Assert.DoesNotContain("[scene] GamePlay", Run("wait 1.8"));
        Assert.Contains("[scene] GamePlay", Run("wait 0.2"));
    }
}
