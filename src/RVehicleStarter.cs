/*
 * Sets up the garage. Start records the shared instance, activates the character, and shows the
 * vehicle currently named by PurchaseChecr.vname. The next and previous buttons step through
 * vehicleprefabs in a ring and write the shown vehicle's name back to vname, so the lock panel and
 * CarInfo follow it.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Maps vehicle names to indices, from "C1" as 0 up to "C31" as 30, indexing vehicleprefabs.
/// </summary>
public class RVehicleStarter : MonoBehaviour {
    public static RVehicleStarter obj;

    public Dictionary<string, int> vehvalues = new Dictionary<string, int>()
    {
        { "C1", 0 },
        { "C2", 1 },
        { "C3", 2 },
        { "C4", 3 },
        { "C5", 4 },
        { "C6", 5 },
        { "C7", 6 },
        { "C8", 7 },
        { "C9", 8 },
        { "C10", 9 },
        { "C11", 10 },
        { "C12", 11 },
        { "C13", 12 },
        { "C14", 13 },
        { "C15", 14 },
        { "C16", 15 },
        { "C17", 16 },
        { "C18", 17 },
        { "C19", 18 },
        { "C20", 19 },
        { "C21", 20 },
        { "C22", 21 },
        { "C23", 22 },
        { "C24", 23 },
        { "C25", 24 },
        { "C26", 25 },
        { "C27", 26 },
        { "C28", 27 },
        { "C29", 28 },
        { "C30", 29 },
        { "C31", 30 }

    };
    public GameObject[] vehicleprefabs;
    public GameObject carcamera;
    public GameObject mobilecontrols;
    public GameObject character;

    // Use this for initialization
    void Start() {
        obj = this;
        Invoke("SetTrue", 2f);
        SetTrue();
        // A step of 0 keeps the saved choice but still activates the matching prefab and refreshes
        // CarInfo.
        ChooseVehicle(0);
    }

    public void OnNextClick() {
        ChooseVehicle(1);
    }

    public void OnPreviousClick() {
        ChooseVehicle(-1);
    }

    /// <summary>
    /// Garage choice: steps PurchaseChecr.vname through the vehicles, shows only the chosen one and
    /// refreshes its CarInfo.
    /// </summary>
    void ChooseVehicle(int step) {
        // Adding Length before the modulo keeps the index non-negative; with 31 prefabs and C1
        // selected, a step of -1 gives (0 - 1 + 31) % 31 = 30, which is C31.
        int n = (vehvalues[PurchaseChecr.vname] + step + vehicleprefabs.Length) % vehicleprefabs.Length;
        PurchaseChecr.vname = "C" + (n + 1);
        for (int i = 0; i < vehicleprefabs.Length; i++) {
            vehicleprefabs[i].SetActive(i == n);
        }
        // CarInfo is looked up on each change and skipped when the scene has none.
        CarInfo info = FindObjectOfType<CarInfo>();
        if (info) {
            info.CheckForSpecifications(PurchaseChecr.vname);
        }
    }

    private void SetTrue() {
        if (character) {
            character.SetActive(true);
        }
    }
}
