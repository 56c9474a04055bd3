/*
 * Marks the thief car as destroyed once the player touches it. It sets the static Blasted flag,
 * shows the blast effect and swaps the body material. After two seconds it hides the mobile
 * controls and opens the double-reward popup. Start resets Blasted, and Timer reads the flag to
 * skip the failure popup.
 */
using UnityEngine;

public class ThiefCarBlast : MonoBehaviour {
    public GameObject CarBlastParticle;
    public GameObject CarBody;
    public Material NewMaterial;
    public static bool Blasted;
	// Use this for initialization
	void Start () {
		Blasted = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter(Collider c)
    {
        // Tests the root's tag, so a collider on any child of the player counts.
        if (c.gameObject.transform.root.tag == "Player")
        {
            Blasted = true;
            CarBlastParticle.SetActive(true);
            
            CarBody.GetComponent<MeshRenderer>().material = NewMaterial;
            Invoke("DelayDoubleRewardPopUp", 2f);
        }
    }
    public void DelayMissionComplete()
    {
        UiHandler.instance.ShowMissionCompletePopUp();
    }
    public void DelayDoubleRewardPopUp()
    {
       
        RVehicleStarter.obj.mobilecontrols.SetActive(false);

        UiHandler.instance.ShowDoubleRewardPopUp();
    }
}
