/*
 * Runs a panel that pays 500 cash, once per network, for opening one of four social pages. When
 * the panel is enabled, its elements pop in one after another and the cash total is shown. The
 * total stays current through CostsManager._CoinHastoUpdate until the panel is disabled. Start
 * sets each button from its saved flag. Click opens the page, saves the flag and adds the cash.
 * One second later a delay method shows a toast and disables that button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SB : MonoBehaviour
{

    /// <summary>
    /// Indexed like Click's N: 0 Facebook, 1 Insta, 2 Twitter, 3 Youtube. Start, Click and the
    /// delay methods all index up to 3, so the array needs four entries.
    /// </summary>
    public GameObject[] SocialButtons;
    public GameObject[] anims;
    public Text TotalText;

    private void OnEnable()
    {
        // Each element starts 0.1 s after the one before it. With four elements the delays are 0,
        // 0.1, 0.2 and 0.3 s, and each grows from zero scale over 0.5 s.
        float  ShowTime = 0f;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", ShowTime, "easeType", iTween.EaseType.easeOutBack));
            ShowTime += 0.1f;
        }
        TextUpdate();
        // Subscribes only after the immediate refresh. The removal in OnDisable stops a hidden
        // panel from being updated and keeps handlers from piling up each time it is re-enabled.
        CostsManager._CoinHastoUpdate += TextUpdate;
    }
    private void OnDisable()
    {
        CostsManager._CoinHastoUpdate-= TextUpdate;

    }
    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so on a fresh install every button is clickable. Any nonzero
        // value means that reward was already claimed.
        if (PlayerPrefs.GetInt("Facebook") == 0)
        {
            SocialButtons[0].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[0].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("Insta") == 0)
        {
            SocialButtons[1].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[1].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("Twitter") == 0)
        {
            SocialButtons[2].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[2].GetComponent<Button>().interactable = false;
        }

        if (PlayerPrefs.GetInt("Youtube") == 0)
        {
            SocialButtons[3].GetComponent<Button>().interactable = true;
        }
        else
        {
            SocialButtons[3].GetComponent<Button>().interactable = false;
        }

    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void TextUpdate()
    {
        TotalText.text = CostsManager.GetAvaliableCash().ToString();
    }
    /// <summary>
    /// N picks the network with the same index as SocialButtons. Values outside 0 to 3 do nothing.
    /// </summary>
    public void Click(int N)
    {
        switch (N)
        {
            case 0:

            // With no network, or once claimed, the click is ignored entirely: no link, no flag and
            // no cash.
            if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("Facebook") == 0)
            {
                Application.OpenURL("https://www.facebook.com/examplestudio/");
                // The flag is saved before cash is added, so the reward is paid once per network
                // across sessions. A second click during the one-second wait fails the flag test
                // and is ignored.
                PlayerPrefs.SetInt("Facebook", 1);
                CostsManager.AddCash(500);
                // Invoke looks the method up by its name string, so renaming FbDelay silently
                // breaks this call. The button stays interactable until the delayed call runs.
                Invoke("FbDelay", 1f);
            }
                break;

            case 1:
                if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("Insta") == 0)
                {
                    Application.OpenURL("https://www.instagram.com/examplestudio/");
                    PlayerPrefs.SetInt("Insta", 1);
                    CostsManager.AddCash(500);
                    Invoke("Instadelay", 1f);
                }

                break;
            case 2:
                if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("Twitter") == 0)
                {
                    Application.OpenURL("https://twitter.com/examplestudio");
                    PlayerPrefs.SetInt("Twitter", 1);
                    CostsManager.AddCash(500);
                    Invoke("TwitterDelay", 1f);
                }

                break;
            case 3:
                if (Application.internetReachability != NetworkReachability.NotReachable && PlayerPrefs.GetInt("Youtube") == 0)
                {
                    Application.OpenURL("https://www.youtube.com/c/ExampleStudio");
                    PlayerPrefs.SetInt("Youtube", 1);
                    CostsManager.AddCash(500);
                    Invoke("YouTubeDelay", 1f);
                }

                break;
        }
    }

    public void FbDelay()
    {
        // All four delay methods show the same toast and differ only in which SocialButtons entry
        // they disable.
        CaltaVoLibHandler.Instance.ShowToast("500 Cash Added Successfully");
        SocialButtons[0].GetComponent<Button>().interactable = false;
    }
    public void TwitterDelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("500 Cash Added Successfully");
        SocialButtons[2].GetComponent<Button>().interactable = false;
    }
    public void Instadelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("500 Cash Added Successfully");
        SocialButtons[1].GetComponent<Button>().interactable = false;
    }
    public void YouTubeDelay()
    {
        CaltaVoLibHandler.Instance.ShowToast("500 Cash Added Successfully");
        SocialButtons[3].GetComponent<Button>().interactable = false;
    }

}
