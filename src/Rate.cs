/*
 * Runs a rating prompt. Each time it is enabled, it hides the final panel and pops in the anims
 * objects one after another. Its button handlers can show the final panel, close the prompt, rate
 * the game and hide the menu's rate button, or open the share prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rate : MonoBehaviour
{
    public GameObject FinalRate;
    public GameObject Share1;


    public GameObject[] anims;
    public void OnEnable()
    {
        FinalRate.SetActive(false);

        // Each object starts 0.15 s after the previous one, so three objects get delays of 0, 0.15
        // and 0.3 s.
        float count = 0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", count, "easeType", iTween.EaseType.easeOutBounce));
            count += .15f;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Yes()
    {
        FinalRate.SetActive(true);
        // Index 1 depends on the child order, so reordering children changes what gets hidden.
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
    }
    public void No()
    {
        gameObject.SetActive(false);
    }

    public void RateClick()
    {
        AdsManager.Instance.RateGame();
        // Only the Image is disabled, so the button object itself stays active.
        MenuHandler.instance.RateButton.GetComponent<Image>().enabled = false;
        gameObject.SetActive(false);
    }

    public void NotNow()
    {
        Share1.SetActive(true);
        gameObject.SetActive(false);
    }
}
