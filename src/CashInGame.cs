/*
 * Keeps a Text label showing the cash balance saved by CostsManager, and refreshes it whenever
 * CostsManager raises _CoinHastoUpdate while this object is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class CashInGame : MonoBehaviour {

    public Text TotalCash;

    void OnEnable() {
        TotalCashUpdate();
        // Subscribing here and unsubscribing in OnDisable keep the pair balanced. A disabled label
        // is then not written by the static event, and re-enabling adds no duplicate handler.
        CostsManager._CoinHastoUpdate += TotalCashUpdate;

    }
    void OnDisable() {
        CostsManager._CoinHastoUpdate -= TotalCashUpdate;

    }
    // Use this for initialization
    void Start() {
        TotalCashUpdate();
    }

    // Update is called once per frame
    void Update() {

    }

    public void TotalCashUpdate() {
        TotalCash.text = CostsManager.GetAvaliableCash().ToString();
    }
    public void OnPlusClick() {
        UiHandler.instance.ShowShoP();
    }
}
