/*
 * Reads GameSettings.xml out of StreamingAssets through a WWW request, parses its root with LINQ
 * to XML and copies each setting into the public fields. Then it picks the current promoted game
 * from those not yet recorded in PlayerPrefs as installed. LoadBaseXMLData has to run as a
 * coroutine, and until it finishes the fields keep their initial empty or zero values. A read
 * error logs and stops before the promoted game is picked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Stores;

namespace Stores
{
    /// <summary>
    /// One in-app product; its id is what the billing and the saved price labels use.
    /// </summary>
    public class StoreProduct
    {
        public string id;
    }
}

/// <summary>
/// The game's settings, read from the settings file that ships in StreamingAssets.
/// </summary>
public class ReadXML : MonoBehaviour
{
    public const string SETTINGS_FILE = "GameSettings.xml";
    /// <summary>
    /// PlayerPrefs key of the promoted games already installed, joined by '#'.
    /// </summary>
    public const string DOWNLOADED_GAMES = "DownloadedGames";

    public List<StoreProduct> productIds = new List<StoreProduct>();
    public int promoCoins;
    public string promoSuccessCode = string.Empty;
    public int PromoEnable;
    public string rateMessage = string.Empty;
    public string shareMessage = string.Empty;
    public List<int> rateLevels = new List<int>();
    public List<int> shareLevels = new List<int>();
    public int rateBonus;
    public int shareBonus;
    public bool isUnityVideoOnTop;
    public float adtoAdDelay;
    public float levelCompleteAdDelay;
    public float levelFailAdDelay;
    public string admobPlacementsInfo = string.Empty;
    public string otherAdsPlacementsInfo = string.Empty;
    public string moreGamesPackage = string.Empty;
    public bool isDiscountOn;
    /// <summary>
    /// Maps each promoted game's package attribute to its `value` attribute.
    /// </summary>
    public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
    public string currentPackageMoreGame = string.Empty;
    public Texture2D moreGamesPopupTexture;

    public IEnumerator LoadBaseXMLData()
    {
        WWW www = new WWW("file://" + Application.streamingAssetsPath + "/" + SETTINGS_FILE);
        // Waits until the request completes before checking it.
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("Settings couldn't be read: " + www.error);
            yield break;
        }
        XElement settings = XDocument.Parse(www.text).Root;
        // A product with no id attribute gets a null id, since the string cast of a missing
        // attribute gives null.
        productIds = settings.Element("productIds").Elements().Select(p => new StoreProduct { id = (string)p.Attribute("id") }).ToList();
        // The int, bool and float casts throw when an element is missing or its text doesn't
        // parse, which ends the coroutine with the later fields unset. The string casts give null
        // instead.
        promoCoins = (int)settings.Element("promoCoins");
        promoSuccessCode = (string)settings.Element("promoSuccessCode");
        PromoEnable = (int)settings.Element("PromoEnable");
        rateMessage = (string)settings.Element("rateMessage");
        shareMessage = (string)settings.Element("shareMessage");
        rateLevels = Numbers((string)settings.Element("rateLevels"));
        shareLevels = Numbers((string)settings.Element("shareLevels"));
        rateBonus = (int)settings.Element("rateBonus");
        shareBonus = (int)settings.Element("shareBonus");
        isUnityVideoOnTop = (bool)settings.Element("isUnityVideoOnTop");
        adtoAdDelay = (float)settings.Element("adtoAdDelay");
        levelCompleteAdDelay = (float)settings.Element("levelCompleteAdDelay");
        levelFailAdDelay = (float)settings.Element("levelFailAdDelay");
        admobPlacementsInfo = (string)settings.Element("admobPlacementsInfo");
        otherAdsPlacementsInfo = (string)settings.Element("otherAdsPlacementsInfo");
        moreGamesPackage = (string)settings.Element("moreGamesPackage");
        isDiscountOn = (bool)settings.Element("isDiscountOn");
        // A duplicate package attribute makes ToDictionary throw.
        moreGamesPopupBundleIdsValues = settings.Element("moreGames").Elements().ToDictionary(g => (string)g.Attribute("package"), g => (int)g.Attribute("value"));
        // Waits for the promoted game to be picked, so it is set by the time this coroutine ends.
        yield return StartCoroutine(SaveMoreGameDetails());
    }

    static List<int> Numbers(string list)
    {
        // Blank entries are skipped and int.Parse allows surrounding spaces, so "2, 5,,9" gives
        // [2, 5, 9]. Any other text throws FormatException.
        return list.Split(',').Where(n => n.Trim() != string.Empty).Select(int.Parse).ToList();
    }

    /// <summary>
    /// Makes the first promoted game not yet installed the current one, with its picture.
    /// </summary>
    public IEnumerator SaveMoreGameDetails()
    {
        // Installed packages are stored joined by '#', so "a.b#c.d" splits into two names.
        string[] downloaded = PlayerPrefs.GetString(DOWNLOADED_GAMES, string.Empty).Split('#');
        // When every listed game is installed, or none is listed, the current package is set
        // empty.
        currentPackageMoreGame = moreGamesPopupBundleIdsValues.Keys.FirstOrDefault(p => !downloaded.Contains(p)) ?? string.Empty;
        if (currentPackageMoreGame != string.Empty)
        {
            // A new texture is made only when a package was chosen. Otherwise the earlier texture
            // stays in the field.
            moreGamesPopupTexture = new Texture2D { name = currentPackageMoreGame };
        }
        yield break;
    }
}
