/*
 * Shows a discount offer. On enable it pops in its anims with staggered delays and fills two
 * labels with text saved in PlayerPrefs under the ids of products 1 and 7 from AdsManager, or with
 * "BUY" when nothing is saved. The buy button requests product 7 from Purchaser and closes the
 * panel straight away.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiscountHandler : MonoBehaviour {

    public GameObject[] anims;

    public Text oldtxt, Newtxt;

    private void OnEnable() {
        float time = 0;
        for (int i = 0; i < anims.Length; i++) {

            iTween.ScaleFrom(anims[i], iTween.Hash("x", 0, "y", 0, "time", .5, "delay", time, "easeType", iTween.EaseType.easeOutBounce));
            time += .15f;
        }

        oldtxt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[1].id.ToString(), "BUY");
        Newtxt.text = PlayerPrefs.GetString(AdsManager.Instance.productIds[7].id.ToString(), "BUY");
    }

    public void OnNewAmountClick() {

        Purchaser.Instance.BuyProductID(7);

        Close();
    }
    public void Close() {
        this.gameObject.SetActive(false);
    }

}
