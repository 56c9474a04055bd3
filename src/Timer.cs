using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Timer : MonoBehaviour
{
    Text TextTimer;
    /// <summary>
    /// Starts at 61 so the first frame shows 01:00 and not 00:59.
    /// </summary>
    float TimeCount = 61;
    bool Once = true;

    void Start()
    {
        TextTimer = gameObject.GetComponent<Text>();
        PoliceCarSounds.instance.MenuGamePlayBG(PoliceCarSounds.instance.OnMissionClip);
    }
    // Update is called once per frame
    void Update()
    {
        // Once stops the failure popup from opening again on later frames after time runs out.
        if (TimeCount <= 0 && Once)
        {
            Once = false;
            // If the thief was caught, even with its success popup still to open, the failure popup
            // is skipped.
            if (!ThiefCarBlast.Blasted && !UiHandler.instance.MissionCompletePopUp.activeInHierarchy && !UiHandler.instance.DoubleRewardpopUp.activeInHierarchy)
            {
                UiHandler.instance.ShowMissiomFailPopUp();
            }
            TextTimer.enabled = false;
            return;
        }
        if (TimeCount > 0)
        {
            TimeCount = Mathf.Max(TimeCount - Time.deltaTime, 0);
        }
        float MinutesLeft = Mathf.Floor(TimeCount / 60);
        float SecondsLeft = Mathf.Floor(TimeCount % 60);
        TextTimer.text = MinutesLeft.ToString("00") + ":" + SecondsLeft.ToString("00");

    }

   
}
