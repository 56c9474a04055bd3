/*
 * Controls the garage lock panel for the vehicle named by the static vname, which RVehicleStarter
 * changes as the player browses. CheckLock reads CostsManager on enable, every frame, and half a
 * second after a focus change. It then shows either the drive button or the lock set filled with
 * cost, video count and cash. Cash, a Facebook share or a rewarded video can unlock a vehicle, and
 * buying certain vehicles unlocks an achievement.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PurchaseChecr : MonoBehaviour {
    public GameObject drivebutton;
    public GameObject Lockset;
    public Text vehiclecost;
    public Text videocount;
    public Text totalcash;
    /// <summary>
    /// Starts at C1, the first vehicle.
    /// </summary>
    public static string vname = "C1";
    public static PurchaseChecr instance;

    static Dictionary<string, int> sk;

    // Use this for initialization
    void Start() {
        instance = this;
    }

    void OnEnable() {
        CheckLock();
    }

    // Update is called once per frame
    void Update() {
        CheckLock();
    }

    private void OnApplicationFocus() {
        Invoke("CheckLock", .5f);
    }

    public void OnFbShareClick() {
        // A share needs a network connection; once it starts, the vehicle unlocks one second later
        // whatever the share result.
        if (Application.internetReachability != NetworkReachability.NotReachable) {
            FacebookHandler.Instance.Share();
            Invoke("DelayFB", 1f);
        }
    }

    public void DelayFB() {
        CostsManager.UnLockVehicle(vname);
        UiHandler.instance.OffFbShare();
        CheckLock();
    }

    void CheckLock() {
        bool unlock = CostsManager.IsVUnLocked(vname);
        if (unlock == true) {
            Lockset.SetActive(false);
            drivebutton.SetActive(true);
        }
        else {
            Lockset.SetActive(true);
            drivebutton.SetActive(false);
            vehiclecost.text = CostsManager.GetVehiclesCost(vname).ToString();
            videocount.text = CostsManager.GetVideoCount(vname).ToString();
            totalcash.text = CostsManager.GetAvaliableCash().ToString();
        }
    }

    public void OnBuyClick() {
        // The cost is read again after unlocking and then deducted; with 5000 cash and a cost of
        // 3000, 2000 remains and CheckLock shows the drive button.
        if (CostsManager.GetAvaliableCash() >= CostsManager.GetVehiclesCost(vname)) {
            Debug.LogError(CostsManager.GetVehiclesCost(vname));
            CostsManager.UnLockVehicle(vname);
            unlockByUsingCar(vname);
            CostsManager.DeductCash(CostsManager.GetVehiclesCost(vname));
            CheckLock();
        }
        else {
            AdsManager.Instance.ShowToast("No Enough Cash!");
        }
    }

    public void OnWatchVidClick() {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
    }

    /// <summary>
    /// Only eight vehicle names map to achievements, ids 3 to 10; any other name unlocks none.
    /// </summary>
    public void unlockByUsingCar(string St) {
        switch (St) {
            case "C3":
                PlayGameServicesHandler.Instance.UnlockAchievement(3);

                break;
            case "C5":
                PlayGameServicesHandler.Instance.UnlockAchievement(4);

                break;
            case "C10":
                PlayGameServicesHandler.Instance.UnlockAchievement(5);

                break;
            case "C12":
                PlayGameServicesHandler.Instance.UnlockAchievement(6);

                break;
            case "C15":
                PlayGameServicesHandler.Instance.UnlockAchievement(7);

                break;
            case "C17":
                PlayGameServicesHandler.Instance.UnlockAchievement(8);

                break;
            case "C18":
                PlayGameServicesHandler.Instance.UnlockAchievement(9);

                break;
            case "C20":
                PlayGameServicesHandler.Instance.UnlockAchievement(10);

                break;

        }
    }
}
