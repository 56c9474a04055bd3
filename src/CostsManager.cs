/*
 * Provides static storage for the economy and vehicle unlocks, all kept in PlayerPrefs: the cash
 * balance, a video count per vehicle and a list of unlocked vehicle names. A vehicle name is
 * looked up in CarNames, and the index found selects the matching entry in CarCosts or in the
 * saved video-count array, so these tables are parallel by position. AddCash saves the new balance
 * and then raises _CoinHastoUpdate for listeners. The video counts are seeded from VideoCounts on
 * first use, and each unlock goes into the first empty slot of a 50-slot string array.
 */
using UnityEngine;

public class CostsManager : MonoBehaviour {

    static string[] CarNames = new string[] {
        "C1",
        "C2",
        "C3",
        "C4",
        "C5",
        "C6",
        "C7",
        "C8",
        "C9",
        "C10",
        "C11",
        "C12",
        "C13",
        "C14",
        "C15",
        "C16",
        "C17",
        "C18",
        "C19",
        "C20",
    };
    /// <summary>
    /// Only the first 20 entries line up with a CarNames entry. For example, "C3" sits at index 2
    /// and costs 5000.
    /// </summary>
    static int[] CarCosts = new int[] {
        0,
        2500,
        5000,
        10000,
        25000,
        30000,
        35000,
        40000,
        50000,
        60000,
        70000,
        80000,
        90000,
        100000,
        200000,
        300000,
        400000,
        500000,
        600000,
        700000,
        800000,
        900000,
        1000000,
    };
    /// <summary>
    /// Holds defaults only. They are copied into PlayerPrefs under "VideoUnlockers" when that key
    /// is missing, and from then on the saved array is read and decremented instead. Changing this
    /// table therefore does not affect existing saves. For example, "C4" starts at 8.
    /// </summary>
    static int[] VideoCounts = new int[] {
        0,
        3,
        5,
        8,
        12,
        15,
        18,
        20,
        22,
        25,
        30,
        32,
        34,
        35,
        38,
        40,
        42,
        45,
        48,
        50,
        52,
        60,
        62,
    };
    /// <summary>
    /// Returns -1 for any name not in CarNames, including null, so a negative result means the
    /// vehicle is unknown.
    /// </summary>
    public static int GetVehiclesCost(string VehName) {
        int ActualCost = -1;
        foreach (string s in CarNames)
            if (VehName == s) {
                ActualCost = CarCosts[System.Array.IndexOf(CarNames, s)];
                break;
            }
        return ActualCost;
    }

    public delegate void CoinHastoUpdate();
    public static event CoinHastoUpdate _CoinHastoUpdate;

    public static int GetAvaliableCash() {
        // Returns 0 when no balance has been saved yet.
        return PlayerPrefs.GetInt("PoliceCarImpoosibleAvaliableCash", 0);
    }
    /// <summary>
    /// The event fires only after the new total is written, so a listener calling GetAvaliableCash
    /// sees the updated value. The addition is unchecked int arithmetic, so a total beyond
    /// int.MaxValue wraps to a negative value.
    /// </summary>
    public static void AddCash(int TempCash) {
        int cas = GetAvaliableCash();
        cas += TempCash;
        PlayerPrefs.SetInt("PoliceCarImpoosibleAvaliableCash", cas);
        if (_CoinHastoUpdate != null)
            _CoinHastoUpdate();
    }


    /// <summary>
    /// When the balance is smaller than the amount, nothing is taken and the unchanged balance is
    /// written back, with no return value or event to report it. For example, a balance of 3000 and
    /// a deduction of 5000 leave 3000.
    /// </summary>
    public static void DeductCash(int AmountToDeduce) {
        int cas = GetAvaliableCash();
        if (cas >= AmountToDeduce)
            cas -= AmountToDeduce;
        PlayerPrefs.SetInt("PoliceCarImpoosibleAvaliableCash", cas);
    }


    /// <summary>
    /// Returns the required video count to watch for specific vehicle
    /// </summary>
    /// <returns>The video count.</returns>
    /// <param name="VehName">Veh name.</param>
    public static int GetVideoCount(string VehName) {
        int ActualCount = -1;

        // Seeding happens only when the key is missing, so decrements saved by DecVideoCount
        // survive later calls. For example, "C4" returns 8 at first and 7 after one DecVideoCount.
        if (!PlayerPrefs.HasKey("VideoUnlockers"))
            PlayerPrefsX.SetIntArray("VideoUnlockers", VideoCounts);


        int[] LastVideoCount = PlayerPrefsX.GetIntArray("VideoUnlockers");
        for (int i = 0; i < CarNames.Length; i++)
            if (VehName == CarNames[i]) {
                // Names not in CarNames leave the result at -1.
                ActualCount = LastVideoCount[i];
                break;
            }
        return ActualCount;
    }

    public static bool IsVUnLocked(string vname) {
        string[] VNames = GetVlocks();
        bool UnlockStatus = false;
        foreach (string s in VNames) {
            if (vname == s) {
                UnlockStatus = true;
                break;
            }
        }
        //If nothing then set first vehicle as unlocked.
        if (vname == CarNames[0])
            UnlockStatus = true;
        return UnlockStatus;
    }
    public static void DecVideoCount(string vname) {
        if (!PlayerPrefs.HasKey("VideoUnlockers"))
            PlayerPrefsX.SetIntArray("VideoUnlockers", VideoCounts);

        int[] LastVideoCount = PlayerPrefsX.GetIntArray("VideoUnlockers");
        foreach (string s in CarNames) {
            if (vname == s) {
                // Lowers only the matched vehicle's count. An unknown name leaves the array
                // unchanged, but the array is still saved again below.
                LastVideoCount[System.Array.IndexOf(CarNames, s)]--;
                break;
            }
        }
        //Save the video count
        PlayerPrefsX.SetIntArray("VideoUnlockers", LastVideoCount);
    }

    public static void UnLockVehicle(string vehiclename) {
        bool Cunlockstatus = IsVUnLocked(vehiclename);
        string[] Vlocks = GetVlocks();
        // A name that is already unlocked is not stored twice. A new name takes the first empty
        // slot, and when all 50 slots are filled it is dropped, although the array is still saved.
        if (!Cunlockstatus) {
            for (int i = 0; i < Vlocks.Length; i++) {
                if (Vlocks[i] == string.Empty) {
                    Vlocks[i] = vehiclename;
                    print("Successfully saved.");
                    break;
                }
            }
        }
        PlayerPrefsX.SetStringArray("PoliceCarImpoosibleVehicleUnlocks", Vlocks);
    }
    public static void unlockAllVehicles() {
        // C1 is skipped through IsVUnLocked, so after this call the saved list holds the other 19
        // names.
        for (int i = 0; i < CarNames.Length; i++)
            UnLockVehicle(CarNames[i]);
    }
    public static string[] GetVlocks() {
        // Asks PlayerPrefsX for 50 entries, with string.Empty as the default. Empty entries are
        // the free slots that UnLockVehicle fills.
        return PlayerPrefsX.GetStringArray("PoliceCarImpoosibleVehicleUnlocks", string.Empty, 50);
    }

}
