/*
 * Runs a one-time store tutorial as a fixed chain of steps. Each step hides one dialog, shows the
 * next, moves a pulsing arrow and enables the collider of the only button the player may press.
 * OnEnable disables every button collider and opens the welcome dialog. It also subscribes the
 * handlers for gun upgrade, shield upgrade, gun panel, special panel and back. The continue
 * handlers and those events advance the steps in this order: gun upgrade, back, shield detail,
 * special panel, shield upgrade, completion. Completion re-enables all colliders, saves the shown
 * flag and deactivates the object.
 */
using UnityEngine;

public class StoreTutorial : MonoBehaviour {
	
	public GameObject bg;
	public GameObject welcomeDialog;
	public GameObject upgradeGunDialog;
	public GameObject upgradeGunDetailsDialog;
	public GameObject upgradeGunArrow;
	public GameObject upgradeGunSuccessDialog;
	public GameObject upgradeShieldDetailDialog;
	public GameObject upgradeShieldArrow;
	public GameObject upgradeShieldSuccessDialog;
	public GameObject tutorialCompleteDialog;
	public GameObject gunPanelArrow;
	public GameObject backArrow;
	public GameObject specialArrow;
	
	
	public GameObject btnAirStrike;
	public GameObject btnLaserBomb;
	public GameObject btnAddCash;
	public GameObject btnAddGems;
	public tk2dUIItem btnBack;
	public tk2dUIItem btnGunLeft;
	public tk2dUIItem btnGunRight;
	public GameObject btnShieldUpgrade;
	public tk2dUIItem btnUpgradeGun;
	public tk2dUIItem btnBuyGun;
	public tk2dUIItem btnSelectGun;
	public GameObject btnPlay;
	public tk2dUIItem btnGunPanel;
	public tk2dUIItem btnHeliPanel;
	public tk2dUIItem BtnSpecialPanel;

	void Awake () {
	}

	/// <summary>
	/// Once the tutorial has been shown it deactivates itself and subscribes nothing: its OnDisable
	/// has already run inside SetActive(false).
	/// </summary>
	void OnEnable()
	{
		if(PreferenceManager.getStoreTutorialShown())
		{
			this.gameObject.SetActive(false);
			return;
		}
		else
		{
			// Every button is locked first, so each later step opens exactly the one it points to.
			disableColliders();
			bg.SetActive(true);
			welcomeDialog.SetActive(true);
		}

		// Subscriptions happen only on the first-time path. OnDisable removes them, so enabling
		// the object again does not add them twice.
		NewStoreScript.OnGunUpgraded += OnGunUpgraded;
		NewStoreScript.OnShieldUpgraded += OnShieldUpgraded;
		NewStoreScript.onGunPanelPressed += onGunPanelPressed;
		NewStoreScript.onSpecialPanelPressed += onSpecialPanelPressed;
		TopBarScript.onBackPressed += onBackPressed;
	}

	void OnDisable()
	{
		NewStoreScript.OnGunUpgraded -= OnGunUpgraded;
		NewStoreScript.OnShieldUpgraded -= OnShieldUpgraded;
		NewStoreScript.onGunPanelPressed -= onGunPanelPressed;
		NewStoreScript.onSpecialPanelPressed -= onSpecialPanelPressed;
		TopBarScript.onBackPressed -= onBackPressed;
	}

	void OnWelcomeContinuePressed()
	{
		welcomeDialog.SetActive(false);
		// Unlocks the upgrade-gun button while its explanation is shown.
		enableCollider(btnUpgradeGun.gameObject,true);
		upgradeGunDialog.SetActive(true);
	}

	void OnUpgradeGunContinuePressed()
	{
		upgradeGunDialog.SetActive(false);
		bg.SetActive(false);
		gunPanelArrow.SetActive(true);
		// The arrow swings 50 units left and back every 0.5 s until onGunPanelPressed cancels it.
		LeanTween.moveX(gunPanelArrow,gunPanelArrow.transform.position.x - 50f,0.5f).setLoopPingPong();
		enableCollider(btnGunPanel.gameObject,true);
	}

	void onGunPanelPressed()
	{
		// The tween must be cancelled before hiding the arrow, or the loop keeps running on the
		// hidden object.
		LeanTween.cancel(gunPanelArrow);
		gunPanelArrow.SetActive(false);
		upgradeGunDetailsDialog.SetActive(true);
		// Pulses the upgrade button to 1.2 times its size, and OnGunUpgraded later resets it to
		// scale one.
		LeanTween.scale(btnUpgradeGun.gameObject,new Vector3(1.2f,1.2f,1.2f),0.5f).setLoopPingPong();
		LeanTween.moveX(upgradeGunArrow, upgradeGunArrow.transform.position.x - 30f,0.5f).setLoopPingPong();
	}

	/// <summary>
	/// Cancelling the tween leaves the button at whatever size it had reached, so its scale is set
	/// back to one explicitly.
	/// </summary>
	void OnGunUpgraded()
	{
		LeanTween.cancel(btnUpgradeGun.gameObject);
		btnUpgradeGun.transform.localScale = Vector3.one;
		// Locks the gun panel and the upgrade button again, so the player cannot repeat the step.
		enableCollider(btnGunPanel.gameObject,false);
		upgradeGunDetailsDialog.SetActive(false);
		enableCollider(btnUpgradeGun.gameObject,false);
		bg.SetActive(true);
		upgradeGunSuccessDialog.SetActive(true);
	}

	void OnGunUpgradeSuccessContinue()
	{
		upgradeGunSuccessDialog.SetActive(false);
		bg.SetActive(false);
		// Only the back button is unlocked, and the bouncing arrow points to it.
		enableCollider(btnBack.gameObject,true);
		backArrow.SetActive(true);
		LeanTween.moveY(backArrow, backArrow.transform.position.y - 50f,0.5f).setLoopPingPong();
	}

	void onBackPressed()
	{
		// Locks back again, then unlocks the shield upgrade button and shows its explanation over
		// the background.
		enableCollider(btnBack.gameObject,false);
		LeanTween.cancel(backArrow);
		backArrow.SetActive(false);
		enableCollider(btnShieldUpgrade,true);
		upgradeShieldDetailDialog.SetActive(true);
		bg.SetActive(true);
	}

	void OnUpgradeShieldContinuePressed()
	{
		upgradeShieldDetailDialog.SetActive(false);
		bg.SetActive(false);
		// Next, only the special panel button can be pressed.
		enableCollider(BtnSpecialPanel.gameObject,true);
		specialArrow.SetActive(true);
		LeanTween.moveX(specialArrow,specialArrow.transform.position.x -50f,0.5f).setLoopPingPong();
	}

	void onSpecialPanelPressed()
	{
		LeanTween.cancel(specialArrow);
		specialArrow.SetActive(false);
		// The shield button pulses and its arrow moves until OnShieldUpgraded cancels the pulse
		// and hides the arrow.
		LeanTween.scale(btnShieldUpgrade.gameObject,new Vector3(1.2f,1.2f,1.2f),0.5f).setLoopPingPong();
		LeanTween.moveX(upgradeShieldArrow, upgradeShieldArrow.transform.position.x - 30f,0.5f).setLoopPingPong();
		upgradeShieldArrow.SetActive(true);
	}

	void OnShieldUpgraded()
	{
		// btnShieldUpgrade is a plain GameObject, so it is passed straight to the tween and
		// collider calls.
		LeanTween.cancel(btnShieldUpgrade);
		btnShieldUpgrade.transform.localScale = Vector3.one;
		upgradeShieldDetailDialog.SetActive(false);
		enableCollider(btnShieldUpgrade,false);
		upgradeShieldSuccessDialog.SetActive(true);
		bg.SetActive(true);
		upgradeShieldArrow.SetActive(false);
	}

	void OnShieldUpgradeSuccessContinue()
	{
		upgradeShieldSuccessDialog.SetActive(false);
		// The background stays on from OnShieldUpgraded while the final dialog shows.
		tutorialCompleteDialog.SetActive(true);
	}


	void OnCompleteTutorialContinue()
	{
		tutorialCompleteDialog.SetActive(false);
		bg.SetActive(false);
		enableColliders();
		// Pulses the play button after the tutorial. StoreTutorial never cancels this tween.
		LeanTween.scale(btnPlay.gameObject,new Vector3(1.2f,1.2f,1.2f),0.5f).setLoopPingPong();
		// Saves the flag, so every later OnEnable deactivates the object at once.
		PreferenceManager.setStoreTutorialShowin();
		// Deactivating the object runs OnDisable, which drops all event subscriptions.
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Turns off the collider of every store button this tutorial knows about.
	/// </summary>
	void disableColliders()
	{
		enableCollider(btnBack.gameObject,false);
		enableCollider(btnGunLeft.gameObject,false);
		enableCollider(btnGunRight.gameObject,false);
		enableCollider(btnShieldUpgrade,false);
		enableCollider(btnUpgradeGun.gameObject,false);
		enableCollider(btnBuyGun.gameObject,false);
		enableCollider(btnSelectGun.gameObject,false);
		enableCollider(btnPlay.gameObject,false);
		enableCollider(btnHeliPanel.gameObject,false);
		enableCollider(btnGunPanel.gameObject,false);
		enableCollider(BtnSpecialPanel.gameObject,false);
		enableCollider(btnAirStrike.gameObject,false);
		enableCollider(btnLaserBomb.gameObject,false);
		enableCollider(btnAddCash.gameObject,false);
		enableCollider(btnAddGems.gameObject,false);
	}

	/// <summary>
	/// Turns all of those colliders back on when the tutorial finishes.
	/// </summary>
	public void enableColliders()
	{
		enableCollider(btnGunLeft.gameObject,true);
		enableCollider(btnGunRight.gameObject,true);
		enableCollider(btnBack.gameObject,true);
		enableCollider(btnShieldUpgrade,true);
		enableCollider(btnUpgradeGun.gameObject,true);
		enableCollider(btnBuyGun.gameObject,true);
		enableCollider(btnSelectGun.gameObject,true);
		enableCollider(btnPlay.gameObject,true);
		enableCollider(btnHeliPanel.gameObject,true);
		enableCollider(btnGunPanel.gameObject,true);
		enableCollider(BtnSpecialPanel.gameObject,true);
		enableCollider(btnAirStrike.gameObject,true);
		enableCollider(btnLaserBomb.gameObject,true);
		enableCollider(btnAddCash.gameObject,true);
		enableCollider(btnAddGems.gameObject,true);
	}

	/// <summary>
	/// Pressability is controlled only through the GameObject's collider. The buttons stay visible.
	/// </summary>
	void enableCollider(GameObject btn,bool flag)
	{
		btn.collider.enabled = flag;
	}

}
