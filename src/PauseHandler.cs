/*
 * Pauses the game while this panel is active: enabling it stops time and mutes all audio, and
 * disabling it restores both. The sound toggle stores its state in policeCarImpossibleSounds, with
 * 1 meaning on.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseHandler : MonoBehaviour {

    public GameObject SoundOn;
    public GameObject SoundOff;

    void OnEnable() {
        Time.timeScale = 0f;
        AudioListener.volume = 0f;

        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
        else
        {
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }
    }
    
    void OnDisable() {
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
    }

    void Start() {

    }
    public void Home() {
        // The sound object persists across scene loads, so clearing the siren clip keeps it from
        // carrying into the next scene.
        PoliceCarSounds.instance.SirenAC.clip = null;
        Time.timeScale = 1f;
        SceneManager.LoadScene("Menu");
    }
    public void Retry()
    {
        PoliceCarSounds.instance.SirenAC.clip = null;
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void MoreGames() {
        AdsManager.Instance.ShowMoreGames();
    }
    public void Resume() {
        Time.timeScale = 1f;
        this.gameObject.SetActive(false);
        // This runs after SetActive(false), whose OnDisable has just set the volume to 1, so a
        // muted setting is applied again here.
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            AudioListener.volume = 1f;
            PoliceCarSounds.instance.SirenAC.clip = PoliceCarSounds.instance.PoliceSiren;
        }
        else
        {
            AudioListener.volume = 0f;
        }
    }
    /// <summary>
    /// Turning sound off mutes at once and saves 0, so the sound object's play methods also stay
    /// silent.
    /// </summary>
    public void OnSoundOnClick()
    {
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);
        PlayerPrefs.SetInt("policeCarImpossibleSounds", 0);
        AudioListener.volume = 0f;
    }
    public void OnSoundOffClick()
    {
        SoundOn.SetActive(true);
        SoundOff.SetActive(false);
        PlayerPrefs.SetInt("policeCarImpossibleSounds", 1);
        AudioListener.volume = 1f;
    }

}
