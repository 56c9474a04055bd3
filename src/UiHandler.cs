/*
 * Holds the gameplay scene's popups behind a static instance, so TaskTrigger, ThiefCarBlast and
 * Timer can open them by activating objects. Awake seeds the Discount key. Start may schedule the
 * discount popup. OnHomeClick clears the helicopter clip and loads the Menu scene.
 */
using UnityEngine;

using System.Xml.Serialization;


using UnityEngine.SceneManagement;

public class UiHandler : MonoBehaviour
{

    /// <summary>
    /// Set in Start, so whichever UiHandler started last is the one returned.
    /// </summary>
    public static UiHandler instance;

    public GameObject TaskPopUp, MissionCompletePopUp, MissionFailPopUp, PausePopUp, ShopPopUp, RatePopUp, SharePopUp, FreeCashPopUp, FbShareButton, DiscountpopUp,DoubleRewardpopUp;
    /// <summary>
    /// Static, so it keeps its value across scene loads. Starting at 3, the first Start passes 3 %
    /// 3 == 0. Then 4 and 5 fail and 6 passes, so the popup can appear every third start.
    /// </summary>
    public static int DiscountCount = 3;
    private void Awake()
    {
        if(!PlayerPrefs.HasKey("Discount"))
        {
            PlayerPrefs.SetInt("Discount", 0);
        }
    }

    void Start()
    {
        instance = this;

        // Beyond the count, it needs AdsManager's discount switch on and both UnlockAllVehicless
        // and Discount at 0, the same keys StoreHandler checks.
        if (DiscountCount % 3 == 0 && AdsManager.Instance.isDiscountOn && PlayerPrefs.GetInt("UnlockAllVehicless") == 0 && PlayerPrefs.GetInt("Discount") == 0)
        {
            Invoke("ShowDiscountPopup", 2.5f);
        }

        // The count goes up whether or not the popup was scheduled.
        DiscountCount += 1;

    }

    public void PauseButtonClick()
    {
        ShowPauseBg();
    }

    public void ShowPauseBg()
    {
        PausePopUp.SetActive(true);
    }

    public void ShowTaskPopUp()
    {

        TaskPopUp.SetActive(true);
    }

    public void ShowMissionCompletePopUp()
    {
      
        MissionCompletePopUp.SetActive(true);
    }

    public void ShowMissiomFailPopUp()
    {
       

        MissionFailPopUp.SetActive(true);
    }


    public void ShowShoP()
    {
        ShopPopUp.SetActive(true);
    }


    public void ShowRate()
    {
        RatePopUp.SetActive(true);
    }

    public void ShowShare()
    {
        SharePopUp.SetActive(true);
    }

    public void FreeCashClick()
    {
        FreeCashPopUp.SetActive(true);
    }

    public void ShowFbShare()
    {
        FbShareButton.SetActive(true);
    }

    public void OffFbShare()
    {

        FbShareButton.SetActive(false);
    }

    public void OnHomeClick()
    {
        // Clears the helicopter clip before leaving for the Menu scene.
        if (PoliceCarSounds.instance.HelicaptorAC.clip != null)
        {
            PoliceCarSounds.instance.HelicaptorAC.clip = null;
        }
        SceneManager.LoadScene("Menu");
    }

    public void ShowDiscountPopup()
    {
        DiscountpopUp.SetActive(true);
    }
    public void ShowDoubleRewardPopUp()
    {
        DoubleRewardpopUp.SetActive(true);
    }
    public void OffDoubleRewardpopup()
    {
        DoubleRewardpopUp.SetActive(false);
    }
}
