/*
 * Offers a cash reward that can be claimed through a rewarded video. Each enable rolls RewardCash,
 * pushes a leaderboard score and shows the amount. The Yes button asks AdsManager for a Double
 * rewarded video, and DoubleRewardCal adds RewardCash to the balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleRewardPopHandler : MonoBehaviour {

    public GameObject[] anims;
    public static DoubleRewardPopHandler instance;
    public static int RewardCash;

    public Text RewardInDouble;

    // Use this for initialization
    void Start() {
        // Because instance is set in Start, which Unity runs after the first OnEnable, it stays
        // null until then.
        instance = this;
    }

    private void OnEnable() {
        float time = 0f;
        for (int i = 0; i < anims.Length; i++) {

            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", .5, "delay", time, "easeType", iTween.EaseType.easeOutBack));
            time += .1f;
        }
        // Integer Random.Range excludes its maximum. RewardCash is therefore 500 to 1999 and the
        // extra score 200 to 999, so the pushed score lies between 700 and 2998.
        RewardCash = Random.Range(500, 2000);
        int CalScore = Random.Range(200, 1000);
        int TotalScore = RewardCash + CalScore;

        PlayGameServicesHandler.Instance.PushScoreToLeaderBoard(TotalScore, null);


        RewardInDouble.text = RewardCash.ToString();
    }

    public void onYesClick() {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Double);
    }

    public void OnNoClick() {

        this.gameObject.SetActive(false);
        RCC_EnterExitCar.instance.DelayMissionComplete();
    }
    public void DoubleRewardCal() {
        // Adds RewardCash exactly as rolled, not double it. RewardCash is static, so it holds the
        // last roll of any instance.
        CostsManager.AddCash(RewardCash);
        CaltaVoLibHandler.Instance.ShowToast("Reward Cash Addded Successfully");
    }
}
