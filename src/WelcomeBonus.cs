/*
 * When enabled, pops each anims object in from zero scale with staggered delays and loops a punch
 * on Claim. Claiming records FirstBonus, adds 200 cash, shows a toast, unlocks achievement 0 and
 * hides the panel.
 */
using UnityEngine;

public class WelcomeBonus : MonoBehaviour
{
    public GameObject[] anims;
    public GameObject Claim;
    void OnEnable()
    {
        float Delaytime = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("scale", Vector3.zero, "time", 0.5, "delay", Delaytime, "easeType", iTween.EaseType.easeOutBack));
            // Each object starts 0.15 s after the previous one, so the third begins at 0.3 s.
            Delaytime += 0.15f;
        }
        iTween.PunchScale(Claim, iTween.Hash("x", 0.1f, "y", 0.1f, "time", 1f, "looptype", iTween.LoopType.loop));
    }

    public void OnClaimClick()
    {
        PlayerPrefs.SetInt("FirstBonus",1);
        CostsManager.AddCash(200);
        CaltaVoLibHandler.Instance.ShowToast("200 Cash Added Successfully");
        PlayGameServicesHandler.Instance.UnlockAchievement(0);
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
         
    }
}
