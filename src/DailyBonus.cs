/*
 * Runs a seven-day bonus panel. On enable it pops in its anims objects one after another and
 * enables the claim button whose index equals the saved "DailyBonusClaim" counter. Claiming adds
 * that day's cash through CostsManager.AddCash, saves the current time for GetTimer, hides the
 * panel and advances the counter, so the next opening offers the next day. GetTimer reports the
 * hours since the last claim.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyBonus : MonoBehaviour {

    public GameObject[] anims, DaysClaimButtons;
    public Text MenuTotalText;

    public void OnEnable() {
        float time = 0;
        for (int i = 0; i < anims.Length; i++) {

            // Each delay is 0.15 s longer than the previous one: item 0 starts at 0 s, item 1 at
            // 0.15 s and item 2 at 0.30 s, and each scales up from zero over 0.5 s.
            iTween.ScaleFrom(anims[i], iTween.Hash("x", 0, "y", 0, "time", .5, "delay", time, "easeType", iTween.EaseType.easeOutBounce));
            time += .15f;
        }

        ClaimButtonCheck();
    }


    public void StartTimer() {

        System.DateTime Now = System.DateTime.Now;
        // Saved as culture-formatted text. GetTimer reads it back with DateTime.Parse, which
        // expects that same format.
        PlayerPrefs.SetString("DailyBonusTime", Now.ToString());

    }

    public static double GetTimer() {

        // Falls back to the current time when nothing is saved, so before the first claim the
        // result is about 0 hours. For example, a claim saved 26 hours ago returns about 26.0.
        System.DateTime Last = System.DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", System.DateTime.Now.ToString()));
        System.TimeSpan Difference = System.DateTime.Now.Subtract(Last);

        return Difference.TotalHours;
    }



    public void ClaimButtonCheck() {

        // An unset counter reads as 0. Values above 6 match no case, so every button keeps its
        // scene state. This code only enables one button and never disables the others.
        switch (PlayerPrefs.GetInt("DailyBonusClaim")) {
            case 0:

                DaysClaimButtons[0].GetComponent<Button>().interactable = true;
                // The looping punch scale keeps the claimable button pulsing for as long as the
                // panel stays open.
                iTween.PunchScale(DaysClaimButtons[0], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 1:
                DaysClaimButtons[1].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[1], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 2:
                DaysClaimButtons[2].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[2], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 3:
                DaysClaimButtons[3].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[3], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 4:
                DaysClaimButtons[4].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[4], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 5:
                DaysClaimButtons[5].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[5], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
            case 6:
                DaysClaimButtons[6].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[6], iTween.Hash("x", .2f, "y", .2f, "time", 1, "looptype", iTween.LoopType.loop));
                break;
        }

    }

    /// <summary>
    /// N is the day index wired to each button, and the cash for days 0 to 6 runs 500, 1500, 2000,
    /// 2500, 3000, 3500, 4000. Any other N changes nothing except the MenuTotalText refresh.
    /// </summary>
    public void ClaimButtonClick(int N) {

        switch (N) {
            case 0:
                StartTimer();
                CostsManager.AddCash(500);
                // Deactivating the panel does not stop this method, so the counter update, toast
                // and label refresh that follow still run.
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                CaltaVoLibHandler.Instance.ShowToast("500 Cash Added Successfully");
                break;
            case 1:
                StartTimer();
                CostsManager.AddCash(1500);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                CaltaVoLibHandler.Instance.ShowToast("1500 Cash Added Successfully");
                break;
            case 2:
                StartTimer();
                CostsManager.AddCash(2000);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                CaltaVoLibHandler.Instance.ShowToast("2000 Cash Added Successfully");
                break;
            case 3:
                StartTimer();
                CostsManager.AddCash(2500);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                CaltaVoLibHandler.Instance.ShowToast("2500 Cash Added Successfully");
                break;
            case 4:
                StartTimer();
                CostsManager.AddCash(3000);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                CaltaVoLibHandler.Instance.ShowToast("3000 Cash Added Successfully");
                break;
            case 5:
                StartTimer();
                CostsManager.AddCash(3500);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                CaltaVoLibHandler.Instance.ShowToast("3500 Cash Added Successfully");
                break;
            // Day 6 does not advance the counter. The counter stays at 6, and the next opening
            // offers day 6 again for 4000.
            case 6:
                StartTimer();
                CostsManager.AddCash(4000);
                this.gameObject.SetActive(false);
                CaltaVoLibHandler.Instance.ShowToast("4000 Cash Added Successfully");
                break;

        }

        // Reads the balance after AddCash has saved it, so the label shows the new total.
        MenuTotalText.text = CostsManager.GetAvaliableCash().ToString();
    }




}
