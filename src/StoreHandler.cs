/*
 * Runs the store panel that sells the no-ads and unlock-all products, at Purchaser indices 0 and
 * 1. On enable it refreshes the cash total, staggers the entry animation and labels both products
 * from saved strings. It also subscribes to cash updates and sets each purchase button's
 * interactable state from saved flags. The other buttons hand off to AdsManager or MenuHandler.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreHandler : MonoBehaviour {

    public GameObject[] anims;
    public Text[] StoreAmount;
    public Text TotalCash;

    public GameObject unlockAllButt;
    public GameObject NoAdsButt;

    private void OnEnable()
    {
        StoreCashUpdate();
        float ShowTime = 0f;
        for (int i = 0; i < anims.Length; i++)
        {

            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", ShowTime, "easeType", iTween.EaseType.easeOutBack));
            ShowTime += 0.15f;
        }

        // Labels products 0 and 1, the same indices that OnNoadsClick and OnUnlockAllLevelsClick
        // buy. A missing entry shows "BUY".
        StoreAmount[0].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[0].id.ToString(),"BUY");
        StoreAmount[1].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id.ToString(), "BUY");

       


        CostsManager._CoinHastoUpdate += StoreCashUpdate;

        // Unlock-all stays buyable only while both UnlockAllVehicless and Discount read 0.
        // UiHandler's discount popup checks the same two keys.
        if(PlayerPrefs.GetInt("UnlockAllVehicless") == 0 && PlayerPrefs.GetInt("Discount")==0)
        {
            unlockAllButt.GetComponent<Button>().interactable = true;
        }
        else
        {
            unlockAllButt.GetComponent<Button>().interactable = false;
        }

        // Any nonzero NoAds value disables the button, so no-ads cannot be bought twice from here.
        if (PlayerPrefs.GetInt("NoAds") == 0)
        {
            NoAdsButt.GetComponent<Button>().interactable = true;
        }
        else
        {
            NoAdsButt.GetComponent<Button>().interactable = false;
        }
    }

    private void OnDisable()
    {
        CostsManager._CoinHastoUpdate -= StoreCashUpdate;
    }

    public void OnFreeCashClick()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
    }

    public void StoreCashUpdate()
    {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void OnBackClick()
    {
        gameObject.SetActive(false);
    }
    public void OnPlusButtonClick()
    {
        MenuHandler.instance.OnShopClick();
    }

    public void OnNoadsClick()
    {
        Purchaser.Instance.BuyProductID(0);
    }

    /// <summary>
    /// Buys product index 1, the one labelled in StoreAmount[1].
    /// </summary>
    public void OnUnlockAllLevelsClick() {
        Purchaser.Instance.BuyProductID(1);
    }

   

    public void OnMoreGameClick()
    {
        AdsManager.Instance.ShowMoreGames();
    }
}
