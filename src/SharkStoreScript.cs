/*
 * When the matching tk2d button is clicked, hides the store's main panel and shows either the gun
 * or the ship upgrade panel.
 */
using UnityEngine;

public class SharkStoreScript : MonoBehaviour 
{
	public GameObject panelMain;
	public GameObject panelGunUpgrade;
	public GameObject panelShipUpgrade;

	public tk2dUIItem btnGunUpgrade;
	public tk2dUIItem btnShipUpgrade;


	#region UnityHandlers

	/// <summary>
	/// Handlers are added on enable and removed on disable, so a hidden store ignores clicks and
	/// repeated enables do not stack them.
	/// </summary>
	void OnEnable()
	{
		btnGunUpgrade.OnClick += OnGunUpgradeClicked;
		btnShipUpgrade.OnClick += OnShipUpgradeClicked;
	}

	void OnDisable()
	{
		btnGunUpgrade.OnClick -= OnGunUpgradeClicked;
		btnShipUpgrade.OnClick -= OnShipUpgradeClicked;
	}

	#endregion



	#region HANDLERS

	void OnGunUpgradeClicked()
	{
		panelMain.SetActive (false);
		panelGunUpgrade.SetActive (true);

	}

	void OnShipUpgradeClicked()
	{
		panelMain.SetActive (false);
		panelShipUpgrade.SetActive (true);
	}

	#endregion



}
