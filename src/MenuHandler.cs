/*
 * Runs the main menu. Awake seeds two PlayerPrefs counters, and Start then decides which bonus
 * panels and rate button to show, sets the sign-in label, starts the menu music and pops the
 * listed elements in one after another. While the menu is enabled it listens to the sign-in event
 * and the CostsManager cash event, so the label and cash text follow changes made elsewhere; it
 * stops listening on disable. Button handlers open panels, forward to the ads and game-services
 * singletons, or load the Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour {
    public GameObject[] anims;
    public GameObject SettingsBg;
    public GameObject StoreBg;
    public GameObject ShopBg;
    public GameObject WelcomeBonusObj;
    public GameObject DailyBonusObj;
    public GameObject RateParent;
    public GameObject RateButton;
    public GameObject PlayButt;
    public static MenuHandler instance;
    public Text TotalCash;
    public Text SignIn;

    /// <summary>
    /// Each key is written as 0 only when it is absent, so values saved earlier are kept.
    /// </summary>
    private void Awake() {
        if (!PlayerPrefs.HasKey("DailyBonusClaim")) {
            PlayerPrefs.SetInt("DailyBonusClaim", 0);
        }
        if (!PlayerPrefs.HasKey("RateNShare")) {
            PlayerPrefs.SetInt("RateNShare", 0);
        }
    }
    void Start() {

        // The first-claim daily bonus panel opens after 2 seconds, but only when DailyBonusClaim
        // is still 0 and FirstBonus is already 1.
        if (PlayerPrefs.GetInt("DailyBonusClaim") == 0)
        {
            if (PlayerPrefs.GetInt("FirstBonus") == 1)
            {
                Invoke("OnDailyBonusFirst", 2f);
            }
        }

        Invoke("PlayAnimDelay", 1.5f);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // The rate button image stays visible only until the game counts as rated.
        if (!AdsManager.Instance.IsRated) {
            RateButton.GetComponent<Image>().enabled = true;
        }
        else {
            RateButton.GetComponent<Image>().enabled = false;
        }
        // Music starts only if the sound singleton already exists.
        if (PoliceCarSounds.instance)
        {
            PoliceCarSounds.instance.MenuGamePlayBG(PoliceCarSounds.instance.MenuBg);

        }

        //----------- Play Games Services Handling
        var signedin = PlayGameServicesHandler.Instance.IsSignedIn();

        if (signedin)
            SignIn.text = "Sign Out";
        else
            SignIn.text = "Sign In";
        //----------- Paly Games Services Handling Complete
        AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
        // Shows the daily bonus once 24 hours or more have passed since the last claim.
        double hours = DailyBonus.GetTimer();
        if (hours >= 24)
        {
            DailyBonusObj.SetActive(true);
        }
        MenuHandlerCashUpdate();
        // Each element grows from zero scale 0.15 seconds after the previous one, so four elements
        // start at 0, 0.15, 0.30 and 0.45 seconds.
        instance = this; float delay = 0.0f;
        for (int i = 0; i < anims.Length; i++) {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.15f;
        }
    }


    public void OnDailyBonusFirst()
    {
        DailyBonusObj.SetActive(true);
    }

    public void PlayAnimDelay()
    {
        iTween.PunchScale(PlayButt, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
    }

    void CheckSignIn(bool sign) {

        if (sign)
            SignIn.text = "Sign Out";
        else
            SignIn.text = "Sign In";
    }

    void OnEnable() {

        // OnEnable runs before Start, so a FirstBonus of 0, which GetInt also returns for an
        // absent key, opens the welcome panel before the timed checks in Start.
        if (PlayerPrefs.GetInt("FirstBonus") == 0) {
            WelcomeBonusObj.SetActive(true);
        }

        PlayGameServicesHandler.PlayGamesSignInEvent += CheckSignIn;
        CostsManager._CoinHastoUpdate += MenuHandlerCashUpdate;
    }

    void OnDisable() {
        PlayGameServicesHandler.PlayGamesSignInEvent -= CheckSignIn;
        CostsManager._CoinHastoUpdate -= MenuHandlerCashUpdate;
    }
    /// <summary>
    /// Besides the call in Start, this also runs on the CostsManager cash event while the menu is
    /// enabled.
    /// </summary>
    public void MenuHandlerCashUpdate() {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }
    public void OnGplusClick() {
        PlayGameServicesHandler.Instance.PlayGamesButtonClick();
    }

    public void OnSettingsClick() {
        SettingsBg.SetActive(true);
    }

    public void OnMoreGamesClick() {
        AdsManager.Instance.ShowMoreGames();
    }
    public void OnStoreClick() {
        StoreBg.SetActive(true);
    }

    public void OnShopClick() {
        ShopBg.SetActive(true);
    }

    public void OnRateClick() {
        RateParent.SetActive(true);
    }

    public void OnPlayButton() {
        SceneManager.LoadScene("Loading");
    }

    public void OnAchievementsClick() {
        PlayGameServicesHandler.Instance.ShowAcheivements();
    }

    public void OnLeaderBoardClick() {
        PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
    }
}
