/*
 * Runs a persistent singleton that connects game screens to ads, purchases, rewards and native
 * dialogs. SetStatus is the entry point: it records the current page, shows an interstitial or
 * video for that page, preloads the next ad and sends analytics. Interstitials and video networks
 * take turns through alternativeAdsString, and canRequestAd stays false for adtoAdDelay seconds
 * after a video so videos are not shown back to back. Dialog, rate, share, promo and video results
 * come back through callbacks that read state stored when the request was made (alertType,
 * currentRewardType). Rewards, one-time flags and the no-ads purchase are all kept in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using UnityEngine.Analytics;
using UnityEngine.Advertisements;
using System;
using Stores;
using UnityEngine.UI;
using Firebase;
using Firebase.Analytics;

public class AdsManager : ReadXML
{

    #region Variable

    private static AdsManager _instance;
    /// <summary>
    /// Holds whose turn it is when a page allows both ad kinds: empty or "admob" means AdMob next,
    /// "others" means the video chain next.
    /// </summary>
    private string alternativeAdsString = string.Empty;
    /// <summary>
    /// Set to false when a video is shown from ShowAds and back to true by MakeRequestAdAvailable;
    /// both ShowAds and SetStatus check it.
    /// </summary>
    protected internal bool canRequestAd = true;

    public delegate void CoinsAdded(int total);
    public static event CoinsAdded CoinsAddedEvent;

    /// <summary>
    /// Set in SetStatus before ShowAds runs, so RequestAd can tell whether the player is in game.
    /// </summary>
    ReachedPage currentPage;
    /// <summary>
    /// Remembered by ShowRewardedVideo so VideoRewardSuccess knows which reward to grant when the
    /// ad finishes.
    /// </summary>
    RewardType currentRewardType;
    /// <summary>
    /// Remembered by ShowAlertDialog so AlertCallback knows what the "yes" answer should do.
    /// </summary>
    AlertType alertType;

    #endregion

    public static AdsManager Instance
    {
        get
        {
            // Finds the instance in the scene on first use; this stays null if no AdsManager
            // exists.
            if (_instance == null)
            {
                _instance = FindObjectOfType<AdsManager>();
            }

            return _instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // AdMob reports whether its rewarded video loaded through this event, and
        // AdmobVideoHandler falls back to other networks when it did not.
        AdmobHandler.VideoAdLoadStatusEvent += AdmobVideoHandler;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadBaseXMLData());

        // The flag is written only after the request succeeds, so a failed request is tried again
        // on the next launch.
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            StartCoroutine(IncreaseInstallCount());
        }

    }

    public void PurchaseSuccess(string productId)
    {
        // Each branch reads a higher index only when the earlier ids did not match. An unknown id
        // is compared against all eight, so productIds needs at least eight entries. Unknown ids
        // grant nothing but are still tracked.
        if (productId == productIds[0].id) // no ads
        {
            PurchasedNoAds();
            PlayerPrefs.SetInt("NoAds", 1); // 1 for purchased
        }
        else if (productId == productIds[1].id) // extra bikes
        {
            CostsManager.unlockAllVehicles();
            PlayerPrefs.SetInt("UnlockAllVehicless", 1); // 1 indicates purchased
        }
        else if (productId == productIds[2].id) // 5,000
        {
            CostsManager.AddCash(5000);
            CaltaVoLibHandler.Instance.ShowToast("5000 Cash Added Successfully");
        }
        else if (productId == productIds[3].id) // 25,000
        {
            CostsManager.AddCash(25000);
            CaltaVoLibHandler.Instance.ShowToast("25000 Cash Added Successfully");
        }
        else if (productId == productIds[4].id) // 50,000
        {
            CostsManager.AddCash(50000);
            CaltaVoLibHandler.Instance.ShowToast("50000 Cash Added Successfully");
        }
        else if (productId == productIds[5].id) // 150,000
        {
            CostsManager.AddCash(150000);
            CaltaVoLibHandler.Instance.ShowToast("150000 Cash Added Successfully");
        }
        else if (productId == productIds[6].id) // 250,000
        {
            CostsManager.AddCash(250000);
            CaltaVoLibHandler.Instance.ShowToast("250000 Cash Added Successfully");
        }
        else if (productId == productIds[7].id) // all inclusive
        {
            CostsManager.unlockAllVehicles();
            PlayerPrefs.SetInt("Discount", 1); // 1 indecates purchased
        }
        CrashlyticsHandler.TrackPurchaseEvent(productId);
        Debug.Log("purchased successfully : " + productId);
    }

    private void PurchasedNoAds()
    {
        // isPurchasedNoads checks only that this key exists, so the stored value does not matter.
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    private bool isPurchasedNoads()
    {
        if (PlayerPrefs.HasKey("NoAdsRequired"))
        {
            return true;
        }
        return false;
    }

    IEnumerator IncreaseInstallCount()
    {
        WWW www = new WWW("http://caltavo.example/gamedownload/installcount.php?gamesid=" + Application.identifier);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    /// <summary> Adds specified number of coins to the previous ones in the game. </summary>
    /// <param name="addCoins"> Number of coins to add. </param>
    public void AddCoins(int addCoins, bool showToast = false)
    {
        // The new amount is added without a range check, and negative values take coins away. A
        // toast is shown only when the amount is positive. Listeners receive the new total, for
        // example 200 + 50 gives 250.
        int coins = PlayerPrefs.GetInt("CoinsHave", 0);
        coins += addCoins;
        PlayerPrefs.SetInt("CoinsHave", coins);

        if (showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Coins added successfully");
        }

        if (CoinsAddedEvent != null)
        {
            CoinsAddedEvent.Invoke(coins);
        }

    }

    #region Alert Dialog

    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        // Stored before the native dialog opens, because the answer arrives later in
        // AlertCallback.
        this.alertType = currentAlert;
        // A null "no" label is passed on as an empty string.
        if (string.IsNullOrEmpty(noButtonName))
            noButtonName = string.Empty;
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, false);
    }

    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        // The final true asks for a text-input dialog. alertType is left unchanged; PromoCallback
        // receives the entered code.
        CaltaVoLibHandler.Instance.ShowAlert(Application.productName, msg, yesButtonName, noButtonName, true);
    }

    public void ShowPromoPopup()
    {
        // The price comes from PlayerPrefs under the id of the 5,000-cash product; "Buy" is shown
        // if nothing is stored there.
        ShowDialogWithEdittext("Enter Promocode To Get Cash " + promoCoins + " Free, Worth " + (PlayerPrefs.GetString(Instance.productIds[2].id, "Buy")), "Ok", "Cancel");
    }

    void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        // The comparison ignores case, and nothing matches while promoSuccessCode is empty.
        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.ToLower().Equals(promoSuccessCode.ToLower()))
        {
            // Codes already used are kept as one string, each preceded by "_". For example, after
            // "abc" the value is "_abc", and entering "ABC" again shows the one-time message.
            if (!PlayerPrefs.GetString("PromoSuccessCodes", string.Empty).Contains("_" + promoSuccessCode))
            {
                PlayerPrefs.SetString("PromoSuccessCodes", PlayerPrefs.GetString("PromoSuccessCodes") + "_" + promoSuccessCode);
                PromoSuccess();
                ShowToast("Promo code applied successfully");
            }
            else
            {
                ShowToast("Promo code is valid for one time");
            }
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }

    void PromoSuccess()
    {
        CostsManager.AddCash(Instance.promoCoins);
        CaltaVoLibHandler.Instance.ShowToast(Instance.promoCoins + "Added Successfully");
    }
    void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        // Only an exact "yes" acts. Any other answer closes the dialog and does nothing.
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    Application.Quit();
                    break;
                case AlertType.Rate:
                    RateGame();
                    break;
                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
                default:
                    break;
            }
        }
    }

    #endregion

    #region Share

    public void ShowShareDialog()
    {
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    public void ShowShareDialog(int currentLevel)
    {
        // The dialog appears only on the configured share levels.
        if (shareLevels.Contains(currentLevel))
            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    public void ShareCallback()
    {
        // The share bonus is granted once, with no toast.
        if (!IsShared)
        {
            AddCoins(shareBonus);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
    }

    public bool IsShared
    {
        get
        {
            return PlayerPrefs.HasKey("SharedAlready");
        }
    }

    #endregion

    #region Rate

    public void ShowRateDialog()
    {
        if (!IsRated)
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
    }

    public void ShowRateDialog(int currentLevel)
    {
        // The rate dialog appears only on configured levels, and never after the player has rated.
        if (rateLevels.Contains(currentLevel) && !IsRated)
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
    }

    public void RateGame()
    {

        // The store page opens every time, but coins are granted only the first time.
        Application.OpenURL("market://details?id=" + Application.identifier);
        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    public bool IsRated
    {
        get
        {
            return PlayerPrefs.HasKey("RatedAlready");
        }
    }

    #endregion

    #region Toast

    public void ShowToast(string msg)
    {
        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    #endregion

    #region More Games Popup

    public void HandleMoreGamesDownload()
    {
        // Nothing happens unless the advertised package is now installed on the device.
        if (isGameInstalled(currentPackageMoreGame))
        {

            if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
            {
                // Installed packages are stored as one "#"-separated string, for example
                // "pkgA#pkgB".
                PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
            }
            else
            {
                PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
            }
            // currentPackageMoreGame must be a key in moreGamesPopupBundleIdsValues, or the
            // dictionary indexer throws. The same amount is added both as coins and as
            // CostsManager cash.
            AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);

            CostsManager.AddCash(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);
            if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
            {
                ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] + " coins");
            }
            MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);
            // Clearing the current package and hiding the button keeps the same install from being
            // rewarded twice.
            currentPackageMoreGame = string.Empty;
            moreGamesPopupTexture = null;
            StartCoroutine(SaveMoreGameDetails());
        }
    }

    #endregion
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;
        // Tries networks in a fixed order: Unity video first (a skippable ad when no reward is
        // attached), then Vungle, then an AdMob load request. The AdMob result is handled in
        // AdmobVideoHandler.
        if (isUnityVideoOnTop)
        {
            if (type != RewardType.None ? !UnityVideoHandler.Instance.ShowRewardedAd() :
                !UnityVideoHandler.Instance.ShowSkippableAd())
            {
                if (!VungleAdsHandler.Instance.ShowRewardAd())
                {
                    AdmobHandler.Instance.RequestRewardBasedVideo();
                }
            }
        }
        else
        {
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    void AdmobVideoHandler(bool loaded)
    {
        // If AdMob failed to load: when Unity is first in order it was already tried, so only
        // Vungle remains; otherwise Unity is tried before Vungle.
        if (!loaded)
        {
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else
            {
                if (!UnityVideoHandler.Instance.ShowRewardedAd())
                {
                    VungleAdsHandler.Instance.ShowRewardAd();
                }
            }
        }
    }

    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        switch (currentRewardType)
        {
            case RewardType.None:
                break;
            case RewardType.Coins:
                CostsManager.AddCash(500);
                CaltaVoLibHandler.Instance.ShowToast("500 Cash Added Successfully");
                break;
            case RewardType.Unlock:
                // Each finished video lowers the vehicle's remaining count. For example, a count
                // of 2 needs two videos before the vehicle unlocks.
                CostsManager.DecVideoCount(PurchaseChecr.vname);
                if (CostsManager.GetVideoCount(PurchaseChecr.vname) <= 0)
                {
                    CostsManager.UnLockVehicle(PurchaseChecr.vname);
                }
                break;
            case RewardType.WatchToResume:
                break;
            case RewardType.Double:

                DoubleRewardPopHandler.instance.DoubleRewardCal();
                UiHandler.instance.OffDoubleRewardpopup();
                RCC_EnterExitCar.instance.DelayMissionComplete();

                break;
            case RewardType.ShopCoins:
                CostsManager.AddCash(1000);
                CaltaVoLibHandler.Instance.ShowToast("1000 Cash Added Successfully");
                break;
            default:
                break;
        }
        // Resetting the type means a repeated success callback grants nothing.
        currentRewardType = RewardType.None;
    }

    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
        StartCoroutine(SetStatus(page, delay, levelNum));
    }

    IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0)
    {
        // The delay is in seconds, measured in scaled time by WaitForSeconds.
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }

    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        if (page == ReachedPage.Menu)
        {
            // Sign-in to play services runs only the first time the menu is reached.
            if (!PlayerPrefs.HasKey("GameOpenedForFirstTime"))
            {
                PlayGameServicesHandler.Instance.AuthenticateOrLogin(SignInEvent.None);
                PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
            }
        }
        currentPage = page;
        ShowAds((int)page);
        // Skipped during the video cooldown, when MakeRequestAdAvailable preloads the ad once the
        // delay ends.
        if (canRequestAd)
        {
            RequestAd();
        }
        CrashlyticsHandler.TrackEvent(page, levelNum);
        // A positive level number selects the analytics call that records the level.
        if (levelNum > 0)
        {
            FirebaseAnalyticsHandler.TrackEvent(levelNum, page.ToString());
        }
        else
        {
            FirebaseAnalyticsHandler.TrackEvent(page.ToString());
        }
    }

    #region More Games

    public void ShowMoreGames()
    {
        // A value containing "com." is opened as one app's page; any other value is searched as a
        // publisher name.
        if (moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=pub:" + moreGamesPackage);
        }
    }

    #endregion

    #region Ad calls

    private void ShowAds(int num)
    {
        // Buyers of no-ads see no interstitials or videos from pages.
        if (isPurchasedNoads())
        {
            return;
        }

        // Example for a page listed in both placements: the first visit shows AdMob and, if it
        // displays, switches to "others". The next visit shows the video chain, switches back to
        // "admob" and blocks further videos for adtoAdDelay seconds.
        if (admobPlacementsInfo.Contains(num.ToString()) && otherAdsPlacementsInfo.Contains(num.ToString()))
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                if (AdmobHandler.Instance.ShowIntersitial())
                {
                    alternativeAdsString = "others";
                }
            }
            else if (canRequestAd)
            {
                canRequestAd = false;
                alternativeAdsString = "admob";
                StartCoroutine(MakeRequestAdAvailable());
                // RewardType.None makes ShowRewardedVideo pick a skippable ad and grant no reward.
                ShowRewardedVideo(RewardType.None);
            }
        }
        else if (admobPlacementsInfo.Contains(num.ToString()))
        {
            AdmobHandler.Instance.ShowIntersitial();
        }
        else if (otherAdsPlacementsInfo.Contains(num.ToString()) && canRequestAd)
        {
            canRequestAd = false;
            StartCoroutine(MakeRequestAdAvailable());
            ShowRewardedVideo(RewardType.None);
        }
    }

    public IEnumerator MakeRequestAdAvailable()
    {
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        // Preloads the next interstitial as soon as the cooldown ends.
        RequestAd();
    }

    private void RequestAd()
    {
        if (isPurchasedNoads())
        {
            return;
        }

        // Preloading happens only in game, and only when AdMob has the next turn.
        if (currentPage == ReachedPage.InGame)
        {
            if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
            {
                AdmobHandler.Instance.RequestInterstitial();
            }
        }
    }

    #endregion

    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused)
        {
            // On resume, checks whether the game the player left to install is now present.
            if (MoreGamesPopupHandler.isInstallingMoreGames)
            {
                if (MoreGamesPopupHandler.Instance != null)
                {
                    HandleMoreGamesDownload();
                }
            }
            // Cleared whether or not it was handled, so only the first resume after leaving is
            // checked.
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }

}
