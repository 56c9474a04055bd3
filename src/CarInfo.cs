/*
 * Fills four UI Text labels with the name, speed, RPM and brake figures of one vehicle each time
 * the object is enabled. OnEnable passes the name held in PurchaseChecr.vname to
 * CheckForSpecifications. That method maps a name from "C1" to "C20" onto index 0 to 19 and copies
 * the entry at that index from each of the four string arrays into its label. The arrays are
 * parallel, so entry i of C_Name, Speed, RPM and Brake must all describe the same vehicle.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInfo : MonoBehaviour {

    /// <summary>
    /// All four labels must be assigned in the Inspector, because every matching case writes to
    /// each of them and a missing reference throws NullReferenceException.
    /// </summary>
    public Text SpeedTxt, RPMTxt, BrakeTxt, NameTxt;

    /// <summary>
    /// This array has no initializer, so its contents come only from the Inspector. It needs at
    /// least 20 entries, because case "C20" reads C_Name[19] and a shorter array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public string[] C_Name;

    /// <summary>
    /// This field is public and serialized, so values saved in the scene or prefab replace this
    /// initializer, and editing the list here may not change what is displayed.
    /// CheckForSpecifications reads indices 0 to 19 only. For example, "C5" shows Speed[4], which
    /// is "250".
    /// </summary>
    public string[] Speed = {
        "160",
        "180",
        "200",
        "220",
        "250",
        "270",
        "300",
        "320",
        "340",
        "360",
        "380",
        "400",
        "420",
        "450",
        "470",
        "480",
        "500",
        "510",
        "520",
        "550",
        "560",
        "570",
        "600"
    };

    /// <summary>
    /// Uses the same index scheme as Speed: "C1" displays RPM[0], "1000", and "C20" displays
    /// RPM[19], "5800".
    /// </summary>
    public string[] RPM = {
        "1000",
        "1200",
        "1500",
        "1800",
        "2000",
        "2200",
        "2500",
        "2700",
        "3000",
        "3200",
        "3400",
        "3700",
        "3900",
        "4000",
        "4200",
        "4500",
        "5000",
        "5200",
        "5500",
        "5800",
        "6000",
        "6200",
        "6400",
        "6500",
        "",
        "",
        "",
        "",
        "",
    };
    /// <summary>
    /// Uses the same index scheme: "C1" displays Brake[0], "500", and "C20" displays Brake[19],
    /// "4300".
    /// </summary>
    public string[] Brake = {
        "500",
        "700",
        "800",
        "1000",
        "1200",
        "1500",
        "1800",
        "2000",
        "2200",
        "2500",
        "2800",
        "3000",
        "3200",
        "3400",
        "3600",
        "3700",
        "3800",
        "4000",
        "4200",
        "4300",
        "4400",
        "4500",
        "4600",
        "4800",
        "5000",
        "5200",
        "5400",
        "5500",
        ""
    };


    /// <summary>
    /// Runs on every activation, not only the first, so reopening the panel after
    /// PurchaseChecr.vname has changed shows the newly selected vehicle.
    /// </summary>
    void OnEnable() {
        CheckForSpecifications(PurchaseChecr.vname);
    }

    /// <summary>
    /// Matching is exact and case-sensitive. "c1", " C1" or any name outside C1 to C20 matches no
    /// case, so the labels keep whatever they showed before. A null S also matches no case, because
    /// C# allows a switch on a null string without throwing.
    /// </summary>
    public void CheckForSpecifications(string S) {
        switch (S) {
            // Each case maps "Cn" to index n-1. ToString on a string entry returns the same text,
            // but a null entry in any of the arrays throws NullReferenceException here.
            case "C1":
                NameTxt.text = C_Name[0].ToString();
                SpeedTxt.text = Speed[0].ToString();
                RPMTxt.text = RPM[0].ToString();
                BrakeTxt.text = Brake[0].ToString();
                break;
            case "C2":
                NameTxt.text = C_Name[1].ToString();
                SpeedTxt.text = Speed[1].ToString();
                RPMTxt.text = RPM[1].ToString();
                BrakeTxt.text = Brake[1].ToString();
                break;
            case "C3":
                NameTxt.text = C_Name[2].ToString();
                SpeedTxt.text = Speed[2].ToString();
                RPMTxt.text = RPM[2].ToString();
                BrakeTxt.text = Brake[2].ToString();
                break;
            case "C4":
                NameTxt.text = C_Name[3].ToString();
                SpeedTxt.text = Speed[3].ToString();
                RPMTxt.text = RPM[3].ToString();
                BrakeTxt.text = Brake[3].ToString();
                break;
            case "C5":
                NameTxt.text = C_Name[4].ToString();
                SpeedTxt.text = Speed[4].ToString();
                RPMTxt.text = RPM[4].ToString();
                BrakeTxt.text = Brake[4].ToString();
                break;
            case "C6":
                NameTxt.text = C_Name[5].ToString();
                SpeedTxt.text = Speed[5].ToString();
                RPMTxt.text = RPM[5].ToString();
                BrakeTxt.text = Brake[5].ToString();
                break;
            case "C7":
                NameTxt.text = C_Name[6].ToString();
                SpeedTxt.text = Speed[6].ToString();
                RPMTxt.text = RPM[6].ToString();
                BrakeTxt.text = Brake[6].ToString();
                break;
            case "C8":
                NameTxt.text = C_Name[7].ToString();
                SpeedTxt.text = Speed[7].ToString();
                RPMTxt.text = RPM[7].ToString();
                BrakeTxt.text = Brake[7].ToString();
                break;
            case "C9":
                NameTxt.text = C_Name[8].ToString();
                SpeedTxt.text = Speed[8].ToString();
                RPMTxt.text = RPM[8].ToString();
                BrakeTxt.text = Brake[8].ToString();
                break;
            // Two-digit names map the same way: "C10" reads index 9, not index 1 or 10.
            case "C10":
                NameTxt.text = C_Name[9].ToString();
                SpeedTxt.text = Speed[9].ToString();
                RPMTxt.text = RPM[9].ToString();
                BrakeTxt.text = Brake[9].ToString();
                break;
            case "C11":
                NameTxt.text = C_Name[10].ToString();
                SpeedTxt.text = Speed[10].ToString();
                RPMTxt.text = RPM[10].ToString();
                BrakeTxt.text = Brake[10].ToString();
                break;
            case "C12":
                NameTxt.text = C_Name[11].ToString();
                SpeedTxt.text = Speed[11].ToString();
                RPMTxt.text = RPM[11].ToString();
                BrakeTxt.text = Brake[11].ToString();
                break;
            case "C13":
                NameTxt.text = C_Name[12].ToString();
                SpeedTxt.text = Speed[12].ToString();
                RPMTxt.text = RPM[12].ToString();
                BrakeTxt.text = Brake[12].ToString();
                break;
            case "C14":
                NameTxt.text = C_Name[13].ToString();
                SpeedTxt.text = Speed[13].ToString();
                RPMTxt.text = RPM[13].ToString();
                BrakeTxt.text = Brake[13].ToString();
                break;
            case "C15":
                NameTxt.text = C_Name[14].ToString();
                SpeedTxt.text = Speed[14].ToString();
                RPMTxt.text = RPM[14].ToString();
                BrakeTxt.text = Brake[14].ToString();
                break;
            case "C16":
                NameTxt.text = C_Name[15].ToString();
                SpeedTxt.text = Speed[15].ToString();
                RPMTxt.text = RPM[15].ToString();
                BrakeTxt.text = Brake[15].ToString();
                break;
            case "C17":
                NameTxt.text = C_Name[16].ToString();
                SpeedTxt.text = Speed[16].ToString();
                RPMTxt.text = RPM[16].ToString();
                BrakeTxt.text = Brake[16].ToString();
                break;
            case "C18":
                NameTxt.text = C_Name[17].ToString();
                SpeedTxt.text = Speed[17].ToString();
                RPMTxt.text = RPM[17].ToString();
                BrakeTxt.text = Brake[17].ToString();
                break;
            case "C19":
                NameTxt.text = C_Name[18].ToString();
                SpeedTxt.text = Speed[18].ToString();
                RPMTxt.text = RPM[18].ToString();
                BrakeTxt.text = Brake[18].ToString();
                break;
            // This is the highest case. Adding a vehicle needs a new case here plus a new entry at
            // the same index in all four arrays.
            case "C20":
                NameTxt.text = C_Name[19].ToString();
                SpeedTxt.text = Speed[19].ToString();
                RPMTxt.text = RPM[19].ToString();
                BrakeTxt.text = Brake[19].ToString();
                break;
        }
    }

}
