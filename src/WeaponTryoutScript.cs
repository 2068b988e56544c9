/*
 * Shows a weapon-tryout dialog only on every sixth level, choosing the first gun from
 * PreferenceManager.CurrentWeaponTryout up to 4 that is still locked. Okay keeps the current gun
 * and selects the tryout gun.
 */
using UnityEngine;

public class WeaponTryoutScript : MonoBehaviour
{
	public tk2dUIItem btnOkay;

	const int TRYOUT_WEAPON_ID = 2;
	const int TOTAL_WEAPONS =  4;
	const int DIALOG_SHOW_AFTER_EVERY_X_LEVEL = 6;



	bool checkFlag;
	#region UNITY_METHODS
	
	void Awake ()
	{
		// Example: level 12 gives 12 % 6 = 0 and may show the dialog, while level 13 hides it;
		// level 0 also passes.
		if((PreferenceManager.getLevelNumber() % DIALOG_SHOW_AFTER_EVERY_X_LEVEL) != 0)
		{
			this.gameObject.SetActive(false);
			return;
		}

		if (PreferenceManager.CurrentWeaponTryout > TOTAL_WEAPONS) 
		{
			this.gameObject.SetActive(false);
			return;
		}

		for (int i = PreferenceManager.CurrentWeaponTryout; i <= TOTAL_WEAPONS; ++i)
		{
			if(!PreferenceManager.getIsGunUnLocked(i)) 
			{
				checkFlag =  true;
				// Saves the found gun, so the next search starts from it.
				PreferenceManager.CurrentWeaponTryout = i;
				break;						
			}			
		}

		
		// If every gun from the start index onward is unlocked, the dialog stays hidden.
		if(!checkFlag) 
			gameObject.SetActive(false);


		
	}
	
	void OnEnable()
	{
		btnOkay.OnClick += OnOkayClicked;
	}
	
	
	void OnDisable()
	{
		btnOkay.OnClick -= OnOkayClicked;
	}
	#endregion
	#region EVENT_HANDLERS
	
	void OnOkayClicked()
	{
		Constants.isWeaponTryOut = true;
		// Keeps the player's own gun in PrevWeaponId before the tryout gun is selected.
		Constants.PrevWeaponId = PreferenceManager.getSelectedGun ();
		PreferenceManager.setSelectedGun(PreferenceManager.CurrentWeaponTryout);
		gameObject.SetActive (false);
	}

	
	#endregion
}
