/*
 * Runs the mission-complete screen. Each time it is enabled it raises the RateNShare counter,
 * plays the completion music, pops its elements in, credits the reward cash, unlocks achievements
 * for levels 1 and 2, and asks the ads manager to act after its level-complete delay. The rate and
 * share prompts are checked shortly before that ad call. Button handlers advance, retry or leave
 * the level, or start a purchase, a rewarded video or a social action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MissionCompleteHandler : MonoBehaviour {
    public GameObject[] anims;
    public Text RewardCashText;
    public Text TotalCash;
    public static MissionCompleteHandler instance;
    public GameObject UnlockAllButton;

    void OnEnable() {
        // The counter rises once per completion and is matched against rateLevels and shareLevels;
        // on the third completion it reads 3, and a prompt shows only if 3 is in its list.
        PlayerPrefs.SetInt("RateNShare", PlayerPrefs.GetInt("RateNShare") + 1);
        // Both prompts wait 0.5 seconds past levelCompleteAdDelay and the ad status call waits 0.7
        // seconds, so the prompts are checked first.
        Invoke("RateDelay", AdsManager.Instance.levelCompleteAdDelay + 0.5f);
        Invoke("ShareDelay", AdsManager.Instance.levelCompleteAdDelay + 0.5f);

        if (PoliceCarSounds.instance)
        {
            PoliceCarSounds.instance.OnLevelCompleteFailBg(PoliceCarSounds.instance.MissionCompleteBg);

        }
        float delay = 0.0f;
        for (int i = 0; i < anims.Length; i++) {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.1f;
        }
        // The reward is shown and added to the saved cash on every enable; after that, the cash
        // event keeps TotalCash current.
        RewardCashText.text = DoubleRewardPopHandler.RewardCash.ToString();
        CostsManager.AddCash(DoubleRewardPopHandler.RewardCash);
        CostsManager._CoinHastoUpdate += MissionCompleteCashUpdate;
        Invoke("PunchDelay", 3f);

        #region  RaceAchievementsHandling


        // Only levels 1 and 2 unlock an achievement here, using ids 1 and 2.
        if (PlayerPrefs.GetInt("LevelNo") == 1)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(1);

        }
        if (PlayerPrefs.GetInt("LevelNo") == 2)
        {
            PlayGameServicesHandler.Instance.UnlockAchievement(2);

        }

        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelComplete, AdsManager.Instance.levelCompleteAdDelay + 0.7f, PlayerPrefs.GetInt("LevelNo"));
        #endregion

    }
    void OnDisable() {
        CostsManager._CoinHastoUpdate -= MissionCompleteCashUpdate;
    }

    void RateDelay() {
        if (!AdsManager.Instance.IsRated) {
            if (AdsManager.Instance.rateLevels.Contains(PlayerPrefs.GetInt("RateNShare"))) {
                UiHandler.instance.ShowRate();
            }
        }
    }
    void ShareDelay() {
        if (AdsManager.Instance.shareLevels.Contains(PlayerPrefs.GetInt("RateNShare"))) {
            UiHandler.instance.ShowShare();
        }
    }

    public void DoubleClick() {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Double);
    }

    public void MissionCompleteCashUpdate() {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    void Start() {
        MissionCompleteCashUpdate();

        // When all vehicles are unlocked or the discount is set, the button image and its first
        // two child labels are hidden, and PunchDelay also skips its pulse.
        if (PlayerPrefs.GetInt("UnlockAllVehicless") == 1 || PlayerPrefs.GetInt("Discount") == 1)
        {
            UnlockAllButton.GetComponent<Image>().enabled = false;
            UnlockAllButton.transform.GetChild(0).GetComponent<Text>().enabled = false;
            UnlockAllButton.transform.GetChild(1).GetComponent<Text>().enabled = false;

        }
        instance = this;
    }
    public void PunchDelay()
    {
        if (PlayerPrefs.GetInt("UnlockAllVehicless") == 0 && PlayerPrefs.GetInt("Discount") == 0)
        {
            iTween.PunchScale(UnlockAllButton, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));

        }


    }
    /// <summary>
    /// LevelNo runs 0, 1, 2, 3 and then back to 0, and the same scene is reloaded to play the new
    /// level.
    /// </summary>
    public void NextMission() {
        if (PlayerPrefs.GetInt("LevelNo") < 3) {
            PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
        }
        else {
            PlayerPrefs.SetInt("LevelNo", 0);
        }
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void MoreGames() {
        AdsManager.Instance.ShowMoreGames();
    }

    public void Home() {
        SceneManager.LoadScene("Menu");
    }

    public void FLike() {
        Application.OpenURL("https://www.facebook.com/ralvitro/");
    }

    public void Fshare() {
        FacebookHandler.Instance.Share();
    }

    public void Retry() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void UnlockAllVehicles() {
       
        Purchaser.Instance.BuyProductID(1);

    }
    public void FreeCash() {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }

}
