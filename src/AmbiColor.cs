/*
 * Sets up the scene's theme from the saved level number and runs the first-play tutorial. Awake
 * writes 0 to the LevelNo and Tutorial keys if they are missing, and Start then reads both. Start
 * schedules the tutorial panel after 2.5 seconds while Tutorial is 0, and ThemsOn applies the
 * level's objects, skybox and ambient colour. If a PoliceCarSounds instance exists, Start also
 * starts the gameplay and helicopter audio and quiets the helicopter 8 seconds later. Retry
 * reloads the active scene, and OnLetsGoClick raises the Tutorial count so later Starts skip the
 * tutorial.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class AmbiColor : MonoBehaviour
{
    public Color[] Givecolours;
    public Material[] GiveSkyboxes;
    public GameObject[] Thems;
    public GameObject[] ThemTasks;
    public GameObject TutorialObj;
    private void Awake()
    {
        if (!PlayerPrefs.HasKey("LevelNo"))
        {
            PlayerPrefs.SetInt("LevelNo", 0);
        }
        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            PlayerPrefs.SetInt("Tutorial", 0);
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            // The Z key raises LevelNo, but ThemsOn reads it only in Start, so the new theme shows
            // after the next scene load.
            PlayerPrefs.SetInt("LevelNo", PlayerPrefs.GetInt("LevelNo") + 1);
            Debug.LogError(PlayerPrefs.GetInt("LevelNo"));
        }
        if (Input.GetKeyDown(KeyCode.Delete))
        {
            // Wipes every saved key; Awake writes the defaults again only when a scene next loads.
            PlayerPrefs.DeleteAll();
        }
    }
    void Start()
    {

        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            // Invoke finds the method by its name string, so renaming TutorailOn silently stops
            // the call.
            Invoke("TutorailOn",2.5f);
        }
        Debug.LogError(PlayerPrefs.GetInt("Tutorial")+"First");
        ThemsOn();
        if (PoliceCarSounds.instance)
        {
            PoliceCarSounds.instance.MenuGamePlayBG(PoliceCarSounds.instance.GamePlayBg);
            PoliceCarSounds.instance.Helocaptor(PoliceCarSounds.instance.Helicaptor);
            // HeliSoundOff is also looked up by name.
            Invoke("HeliSoundOff", 8);
        }
        
    }
    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void OnLetsGoClick()
    {
        // Any count above 0 keeps Start from scheduling the tutorial again.
        PlayerPrefs.SetInt("Tutorial", PlayerPrefs.GetInt("Tutorial") + 1);
        Debug.LogError(PlayerPrefs.GetInt("Tutorial"));
        TutorialObj.SetActive(false);
    }
    public void TutorailOn()
    {
        TutorialObj.SetActive(true);
    }
    public void HeliSoundOff()
    {
        PoliceCarSounds.instance.HelicaptorAC.clip = null;
        PoliceCarSounds.instance.HelicaptorAC.volume = 0.3f;
    }
    public void ThemsOn()
    {
        // LevelNo 0 to 3 uses the same index in all four arrays, so each needs at least four
        // entries; any other value matches no case and nothing is enabled.
        switch (PlayerPrefs.GetInt("LevelNo"))
        {
            case 0:
                Thems[0].SetActive(true);
                RenderSettings.skybox = GiveSkyboxes[0];
                RenderSettings.ambientLight = Givecolours[0];
                ThemTasks[0].SetActive(true);
                break;
            case 1:
                Thems[1].SetActive(true);
                RenderSettings.skybox = GiveSkyboxes[1];
                RenderSettings.ambientLight = Givecolours[1];
                ThemTasks[1].SetActive(true);
                break;
            case 2:
                Thems[2].SetActive(true);
                RenderSettings.skybox = GiveSkyboxes[2];
                RenderSettings.ambientLight = Givecolours[2];
                ThemTasks[2].SetActive(true);
                break;
            case 3:
                Thems[3].SetActive(true);
                RenderSettings.skybox = GiveSkyboxes[3];
                RenderSettings.ambientLight = Givecolours[3];
                ThemTasks[3].SetActive(true);
                break;
        }
    }
}
