using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game once the loading screen has shown for a moment.
/// </summary>
public class Loader : MonoBehaviour
{
    void Start()
    {
        Invoke("LoadGamePlay", 2f);
    }

    void LoadGamePlay()
    {
        SceneManager.LoadScene("GamePlay");
    }
}
