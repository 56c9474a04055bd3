/*
 * When any collider enters the trigger, marks stunts as started, turns off RCC auto reset, and
 * hides the dashboard and the object tagged Home. After 1 s it switches the RCC camera to wheel
 * view, and 5 s after that back to third-person.
 */
using UnityEngine;

public class EnterStartStunts : MonoBehaviour {

	public static bool startedstunts=false;
	public GameObject SSS;
	private RCC_Settings RCCSettingsInstance;
	private RCC_Settings RCCSettings {
		get {
			// Fetches RCC_Settings.Instance on first use and caches it for later calls.
			if (RCCSettingsInstance == null) RCCSettingsInstance = RCC_Settings.Instance;
			return RCCSettingsInstance;
		}
	}
	private GameObject dashboard;
	// Use this for initialization
	void Start()
	{
		if (FindObjectOfType<RCC_DashboardInputs> ())
			dashboard = FindObjectOfType<RCC_DashboardInputs>().gameObject;
	// FindGameObjectWithTag finds only active objects, so the Home object must be active at Start.
	// Otherwise SSS is null and OnTriggerEnter throws.
	SSS=GameObject.FindGameObjectWithTag("Home");
	}

	/// <summary>
	/// There is no collider filter, so any collider entering starts this, and each entry schedules
	/// SwitchCam again.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		startedstunts=true;
		RCCSettings.autoReset=false;
		if (dashboard) dashboard.SetActive(false);
	SSS.SetActive(false);
		if (dashboard) dashboard.transform.position=new Vector3(2000,0,0);
		Invoke("SwitchCam", 1f);
	}
	void SwitchCam()
	{
		RCC_Camera.obj.ChangeCamera(RCC_Camera.CameraMode.WHEEL);
		Invoke("ResetCam", 5f);
	}
	bool reset;
	void ResetCam()
	{
		// The reset flag limits the return to third-person to the first ResetCam. Any later entry
		// leaves the camera in wheel view.
		if (!reset)
		{
			RCC_Camera.obj.ChangeCamera(RCC_Camera.CameraMode.TPS);
			reset = true;
		}
	}
}
