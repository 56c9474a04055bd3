// Stand-in for the car controller asset (RCC_*): settings, dashboard, camera and the enter/exit
// scripts the game's scripts reach. Not the asset: nothing is simulated; what the car would do is
// printed. RCC_EnterExitCar's DelayMissionComplete is the project's own (src/RCC_EnterExitCar.cs).
using System;
using UnityEngine;

public class RCC_Settings : UnityEngine.Object
{
    static RCC_Settings instance;
    public static RCC_Settings Instance { get { return instance ?? (instance = new RCC_Settings()); } }
    public bool autoReset = true;
}

public class RCC_DashboardInputs : MonoBehaviour { }

public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode { TPS, WHEEL }
    public static RCC_Camera obj;
    public CameraMode cameraMode = CameraMode.TPS;

    void Awake() { obj = this; }

    public void ChangeCamera(CameraMode mode)
    {
        cameraMode = mode;
        Console.WriteLine("[car] camera " + mode);
    }
}

public class RCC_EnterExitPlayer : MonoBehaviour
{
    public static RCC_EnterExitPlayer instance;

    void Awake() { instance = this; }

    /// <summary>The character gets into the player's car, which starts driving.</summary>
    public void StartDrivePress()
    {
        gameObject.SetActive(false);
        Console.WriteLine("[car] the character gets into " + RCC_EnterExitCar.instance.name + " and drives");
    }
}

public partial class RCC_EnterExitCar : MonoBehaviour
{
    public static RCC_EnterExitCar instance;

    void Awake() { instance = this; }
}
