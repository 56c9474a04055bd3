using UnityEngine;
using System.Xml.XPath;
using UnityEngine.UI;

public class SbNCash : MonoBehaviour {

	public GameObject CashInfo;
	public GameObject SBButtons;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		CashInfo.SetActive (false);
		SBButtons.SetActive (false);
	}

	void OnDisable()
	{
		// Destroyed Unity objects test false, as they can be when scene teardown disables this.
		if (CashInfo)
			CashInfo.SetActive (true);

		if(SBButtons)
			SBButtons.SetActive (true);
	}
}
