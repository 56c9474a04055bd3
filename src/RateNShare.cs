/*
 * Fills and answers the rate and share prompts. Each prompt that is active at start gets its
 * message from AdsManager. Accepting either prompt performs its action, credits its bonus cash,
 * and closes that prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateNShare : MonoBehaviour {
    public GameObject RateObj;
    public GameObject ShareObj;
    public Text RateTxt;
    public Text ShareTxt;
    // Use this for initialization
    void Start() {
        if (RateObj.activeInHierarchy) {
            RateTxt.text = AdsManager.Instance.rateMessage;
        }
        if (ShareObj.activeInHierarchy) {
            ShareTxt.text = AdsManager.Instance.shareMessage;
        }
    }

    public void OnShareClick() {
        FacebookHandler.Instance.Share();
        CostsManager.AddCash(AdsManager.Instance.shareBonus);
        OnShareClose();
    }

    public void OnRateClick() {
        AdsManager.Instance.RateGame();
        CostsManager.AddCash(AdsManager.Instance.rateBonus);
        OnRateClose();
    }

    public void OnRateClose() {
        RateObj.SetActive(false);
    }

    public void OnShareClose() {
        ShareObj.SetActive(false);
    }

}
