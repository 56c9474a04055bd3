/*
 * Runs the mission-failed screen. On enable it plays the fail music, shows a random encouragement
 * line, and asks the ads manager to act one second after its level-fail delay. It also refreshes
 * the cash text and pops its elements in 0.1 seconds apart. It listens to the cash event only
 * while enabled, and its buttons go home, retry the current scene, open more games or request a
 * rewarded coin video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MissionFailHandler : MonoBehaviour {
    public GameObject[] anims;
    public Text TotalCash;
    public Text ApprecationText;
    public string[] ApprecationTexts = new string[0];
    void OnEnable()
    {

        if (PoliceCarSounds.instance)
        {
            PoliceCarSounds.instance.OnLevelCompleteFailBg(PoliceCarSounds.instance.MissionFailBg);

        }

        ApprecationText.text = ApprecationTexts[Random.Range(0, ApprecationTexts.Length)];
        AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay + 1, PlayerPrefs.GetInt("LevelNo"));
        MissionFailCashUpdate();
        float delay = 0.0f;
        for (int i = 0; i < anims.Length; i++) {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", delay, "easeType", iTween.EaseType.easeOutBack));
            delay += 0.1f;
        }
        // The listener is added after the first refresh, so only later cash changes arrive through
        // it.
        CostsManager._CoinHastoUpdate += MissionFailCashUpdate;
    }
    void OnDisable() {
        CostsManager._CoinHastoUpdate -= MissionFailCashUpdate;
    }

    public void MissionFailCashUpdate() {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    public void Home() {
        SceneManager.LoadScene("Menu");
    }

    public void MoreGames() {
        AdsManager.Instance.ShowMoreGames();
    }

    public void Retry() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void FreeCash() {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }
}
