/*
 * Runs the shop panel for five cash packs. On enable it refreshes the cash total, staggers the
 * entry animation and fills each pack label from a string saved under that product's id. It then
 * subscribes to cash updates until disabled. PackClick turns a button number into a Purchaser
 * product index, and Watch asks AdsManager for a shop-coins rewarded video.
 */
using UnityEngine;
using UnityEngine.UI;


public class ShopHandler : MonoBehaviour {
    public GameObject[] anims;
    public Text[] Packs;
    public Text TotalCash;

    private void OnEnable()
    {
        ShopCashUpdate();
        float ShowTime = 0f;
        for (int i = 0; i < anims.Length; i++)
        {

            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", ShowTime, "easeType", iTween.EaseType.easeOutBack));
            ShowTime += 0.15f;
        }

        // Packs[k] shows productIds[k + 2]. It shows the string stored under that id, or "BUY"
        // when nothing is stored. Indices 0 and 1 are used by StoreHandler.
        Packs[0].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[2].id.ToString(), "BUY");
        Packs[1].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[3].id.ToString(), "BUY");
        Packs[2].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[4].id.ToString(), "BUY");
        Packs[3].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[5].id.ToString(), "BUY");
        Packs[4].text = PlayerPrefs.GetString(AdsManager.Instance.productIds[6].id.ToString(), "BUY");


        CostsManager._CoinHastoUpdate += ShopCashUpdate;
    }

    private void OnDisable()
    {
        CostsManager._CoinHastoUpdate -= ShopCashUpdate;
    }

    public void ShopCashUpdate()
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

    public void MoreGames()
    {
        AdsManager.Instance.ShowMoreGames();
    }


    public void Watch()
    {
        AdsManager.Instance.ShowRewardedVideo(RewardType.ShopCoins);
    }

    /// <summary>
    /// N starts at 1, and the product index is N + 1. N = 1 buys product 2 and N = 5 buys product
    /// 6, so button N matches Packs[N - 1]. Any other N is ignored.
    /// </summary>
    public void PackClick(int N)
    {
        switch (N)
        {
            case 1:
                Purchaser.Instance.BuyProductID(2);
                break;
            case 2:
                Purchaser.Instance.BuyProductID(3);
                break;
            case 3:
                Purchaser.Instance.BuyProductID(4);
                break;
            case 4:
                Purchaser.Instance.BuyProductID(5);
                break;
            case 5:
                Purchaser.Instance.BuyProductID(6);
                break;
        }
    }
}
