/*
 * Shows a purchase dialog for the gun whose id is in Constants.OneTimeOffer_Id. Yes either unlocks
 * that gun and deducts coins or opens the coin dialog, and No hides the dialog. The button
 * handlers are attached only between enable and disable.
 */
using UnityEngine;

public class BuyWeaponDialogScript : MonoBehaviour {

	private const float DISCOUNT_PERCENTAGE = 80;

	public tk2dUIItem btnYes, btnNo;
	public TextMesh priceText;
	public GameObject[] GunModels;
	public GameObject coinDialog;
	private int prevModelId;
	private int currentModelId;

	// Use this for initialization
	void Awake () {
	}
	
	void OnEnable() {
		btnYes.OnClick += OnYesClicked;
		btnNo.OnClick += OnNoClicked;

		// Always offers the one-time offer's gun, 3. Ids are 1-based and the arrays 0-based, hence
		// the -1.
		currentModelId = Constants.OneTimeOffer_Id;

		priceText.text = STATCONSTANTS.gunCoinPrice [currentModelId - 1] + " Diamonds?";
		GunModels [prevModelId].SetActive (false);
		GunModels [currentModelId - 1].SetActive (true);
	}

	void OnDisable() {
		btnYes.OnClick -=OnYesClicked;
		btnNo.OnClick -=OnNoClicked;
	}
	
	void OnYesClicked() {

			// Charges 80% of the listed price, rounded: a listed 250 costs 200, while the text set
			// on enable shows the full 250.
			int price = Mathf.RoundToInt(STATCONSTANTS.gunCoinPrice [currentModelId - 1] * DISCOUNT_PERCENTAGE / 100.0f);
			if (PreferenceManager.getPlayerCoins () >= price) {

				PreferenceManager.setIsGunUnLocked (currentModelId, true);
				PreferenceManager.decrementPlayerCoins (price);
			} else {

				coinDialog.SetActive(true);
			}
			prevModelId = currentModelId;
	}
	
	void OnNoClicked() {
		gameObject.SetActive(false);
	}
}
