/*
 * Holds the game's audio sources and clips in one object that survives scene loads. The first
 * instance to run Start becomes the shared instance, and any later copy destroys itself. Each play
 * method checks the policeCarImpossibleSounds preference and does nothing unless it is 1, and
 * Start sets the global listener volume from that same preference.
 */
using UnityEngine;

public class PoliceCarSounds : MonoBehaviour {

    public static PoliceCarSounds instance;

    public AudioSource MenuGamePlayAC;
    public AudioSource LevelCompleteFail;
    public AudioSource HelicaptorAC;
    public AudioSource SirenAC;
    public AudioSource DoorOpenCloseAC;

    public AudioClip MenuBg;
    public AudioClip GamePlayBg;
    public AudioClip Helicaptor;
    public AudioClip MissionCompleteBg;
    public AudioClip MissionFailBg;
    public AudioClip OnMissionClip;
    public AudioClip PoliceSiren;

    public AudioClip DoorOpenClip;
    public AudioClip DoorCloseClip;

    private void Awake()
    {
        // Sound defaults to on (1) for a new install, and because Awake runs before Start, the
        // check in Start reads this value.
        if (!PlayerPrefs.HasKey("policeCarImpossibleSounds"))
        {
            PlayerPrefs.SetInt("policeCarImpossibleSounds", 1);

        }

    }
    private void Start()
    {
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
            AudioListener.volume = 1f;
        else
            AudioListener.volume = 0f;

        // Any later copy, such as one created when its scene loads again, is destroyed so that
        // only one set of sources exists.
        if (instance == null)
        {
            instance = this;

            DontDestroyOnLoad(this.gameObject);
        }
        else {

            Destroy(this.gameObject);
        }

    }

    public void Helocaptor(AudioClip Cl)
    {
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            HelicaptorAC.clip = Cl;
            HelicaptorAC.Play();
            HelicaptorAC.volume = .7f;
        }
    }
    public void PoliceSirenPlay(AudioClip Cl) {
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            SirenAC.clip = Cl;
            SirenAC.Play();
            SirenAC.volume = .7f;
        }
    }

    public void DoorOpenClosePlay(AudioClip Cli)
    {
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            DoorOpenCloseAC.clip = Cli;
            DoorOpenCloseAC.Play();
        }
    }

    public void MenuGamePlayBG(AudioClip Clip)
    {
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            MenuGamePlayAC.clip = Clip;
            MenuGamePlayAC.Play();
            MenuGamePlayAC.volume = 1f;
        }
    }

    public void OnLevelCompleteFailBg(AudioClip Aud)
    {
        if (PlayerPrefs.GetInt("policeCarImpossibleSounds") == 1)
        {
            // The menu or gameplay music and the siren lose their clips before the result track
            // starts on its own source.
            MenuGamePlayAC.clip = null;
            SirenAC.clip = null;
            LevelCompleteFail.clip = Aud;
            LevelCompleteFail.Play();
        }
    }
}
