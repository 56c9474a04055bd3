/*
 * Pulses its own button in a looping punch-scale while neither UnlockAllVehicless nor Discount is
 * 1; otherwise it hides its image and first two child labels and stops any tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class Punchhhh : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The check runs on every enable, so a purchase made while the button was hidden takes effect
    /// the next time it shows.
    /// </summary>
    private void OnEnable()
    {
        if (PlayerPrefs.GetInt("UnlockAllVehicless") == 1 || PlayerPrefs.GetInt("Discount") == 1)
        {
            this.gameObject.GetComponent<Image>().enabled = false;
            this.gameObject.transform.GetChild(0).GetComponent<Text>().enabled = false;
            this.gameObject.transform.GetChild(1).GetComponent<Text>().enabled = false;
            iTween.Stop(this.gameObject);
            
        }
        else
            iTween.PunchScale(this.gameObject, iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
    }

    private void OnDisable()
    {
        if (PlayerPrefs.GetInt("UnlockAllVehicless") == 0 || PlayerPrefs.GetInt("Discount") == 0)
            iTween.Stop(this.gameObject);
    }
}
