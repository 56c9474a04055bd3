/*
 * Drives the settings panel. On enable it reads the saved sound flag to choose which toggle is
 * shown and to set the global listener volume. It also staggers the entry animation, shows the
 * cash total while subscribed to cash updates, and shows or hides the promo button from
 * AdsManager.PromoEnable. The two sound clicks flip the toggle, save the flag and set the volume.
 * The remaining buttons hand off to MenuHandler or AdsManager.
 */
using UnityEngine;
using UnityEngine.UI;


public class SettingsHandler : MonoBehaviour
{
    public Text TotalCash;
    public GameObject[] anims;
    public GameObject SoundOn;
    public GameObject SoundOff;
    public GameObject PromoButton;

    private void OnEnable()
    {
        // Only an exact 1 counts as sound on. A missing key reads 0, so sound stays muted until
        // the player switches it on.
        if(PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
            AudioListener.volume = 1f;
        }
        else
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
            AudioListener.volume = 0;
        }

        float ShowTime = 0f;
        for (int i = 0; i < anims.Length; i++)
        {

            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", ShowTime, "easeType", iTween.EaseType.easeOutBack));
            // Elements start 0.15 s apart, for example 0, 0.15, 0.3 s for three.
            ShowTime += 0.15f;
        }
        SettingsCashUpdate();
        CostsManager._CoinHastoUpdate += SettingsCashUpdate;

        PromoCheck();

    }
    private void OnDisable()
    {
        CostsManager._CoinHastoUpdate -= SettingsCashUpdate;


    }

    public void SettingsCashUpdate()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    // Use this for initialization
    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPlusButtonClick()
    {
        MenuHandler.instance.OnShopClick();
    }
    /// <summary>
    /// SoundOn is the object shown while sound is on, so clicking it mutes. The saved 0 is what
    /// OnEnable later reads as off.
    /// </summary>
    public void OnSoundOnClick()
    {
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        PlayerPrefs.SetInt("policeCarImpossibleSounds", 0);
        AudioListener.volume = 0;
    }
    public void OnSoundOffClick()
    {
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
        PlayerPrefs.SetInt("policeCarImpossibleSounds",1);
        AudioListener.volume = 1f;
    }
    public void OnMoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }
    public void OnBackClick() {
        gameObject.SetActive(false);
    }
    public void onPromoCodeClick()
    {
        AdsManager.Instance.ShowPromoPopup();
    }

    /// <summary>
    /// Hides the button's image and its first child's text instead of deactivating the object. Any
    /// PromoEnable value other than 0 or 1 leaves the previous state in place.
    /// </summary>
    void PromoCheck()
    {
        switch (AdsManager.Instance.PromoEnable)
        {
            case 0:
                PromoButton.GetComponent<Image>().enabled = false;
                PromoButton.transform.GetChild(0).GetComponent<Text>().enabled = false;
                break;

            case 1:
                PromoButton.GetComponent<Image>().enabled = true;
                PromoButton.transform.GetChild(0).GetComponent<Text>().enabled = true;
                break;
        }
    }
}
