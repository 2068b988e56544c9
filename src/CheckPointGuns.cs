/*
 * Shows one of five gun objects, picked by the stored selected-gun number, each time the component
 * is enabled, and hides the other four. It keeps the shown one so HideCheckPointGun can hide it
 * later. Numbers 1 to 5 map to Gun1 to Gun5.
 */
using UnityEngine;

public class CheckPointGuns : MonoBehaviour {
	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
	public GameObject Gun5;
	int CurrentGun;
	
	GameObject CurrentGunObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		CurrentGun = PreferenceManager.getSelectedGun();
		// A value outside 1 to 5 changes no gun and leaves CurrentGunObj as it was after an
		// earlier enable.
		switch(CurrentGun)
		{ 
		case 1:
			Gun1.SetActive(true);
			CurrentGunObj = Gun1;
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			break;
		case 2:
			Gun2.SetActive(true);
			CurrentGunObj = Gun2;
			Gun1.SetActive(false);
			Gun3.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			break;
		case 3:
			Gun3.SetActive(true);
			CurrentGunObj = Gun3;
			Gun2.SetActive(false);
			Gun1.SetActive(false);
			Gun4.SetActive(false);
			Gun5.SetActive(false);
			break;
		case 4:
			Gun4.SetActive(true);
			CurrentGunObj = Gun4;
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun5.SetActive(false);
			Gun1.SetActive(false);
			break;
		case 5:
			Gun5.SetActive(true);
			CurrentGunObj = Gun5;
			Gun4.SetActive(false);
			Gun2.SetActive(false);
			Gun3.SetActive(false);
			Gun1.SetActive(false);
			break;
			
		default : break;
		};
	}

	public void HideCheckPointGun()
	{
		CurrentGunObj.SetActive(false);
	}
}
