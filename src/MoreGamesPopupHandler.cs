using UnityEngine;

/// <summary>
/// Shows the promoted game of the settings while there is one, and sends the player to its store
/// page; AdsManager rewards the install when the app comes back.
/// </summary>
public class MoreGamesPopupHandler : MonoBehaviour
{
    public static MoreGamesPopupHandler Instance;
    public static bool isInstallingMoreGames;
    public GameObject MoreGameButton;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        MoreGameButton.SetActive(AdsManager.Instance.currentPackageMoreGame != string.Empty);
    }

    public void OnMoreGameClick()
    {
        Application.OpenURL("market://details?id=" + AdsManager.Instance.currentPackageMoreGame);
        isInstallingMoreGames = true;
    }
}
