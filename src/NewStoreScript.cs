/*
 * Runs the store screen. It has a main panel that leads to three upgrade panels: gun, ship (health
 * or volt) and special power. Purchases are paid from cash or coins stored through
 * PreferenceManager. OnEnable resets store state, subscribes the button handlers (OnDisable
 * removes them) and may show a one-time weapon offer. gunMoveCounter is the zero-based index of
 * the gun shown in the carousel, while most PreferenceManager gun calls take the one-based id
 * gunMoveCounter+1. Each upgrade price grows from the last price paid, which is stored after every
 * purchase. Constants.isEnergyBarTweening, set while the play tween runs, makes the button
 * handlers stop early. When money is short, a handler records the return scene and opens the top
 * bar's cash or gem shop for the missing cost.
 */
using UnityEngine;
using System;

public class NewStoreScript : MonoBehaviour {

	public TopBarScript topBar;
	public GameObject panelMain;
	public GameObject panelGunUpgrade;
	public GameObject panelShipUpgrade;
	public GameObject panelSpecialUpgrade;
	public GameObject storeTutorial;
	public tk2dUIItem btnGunUpgrade,btnShipUpgrade,btnSpecialupgrade;
	public TextMesh txtHealthUpgradeCost,txtSpecialUpgradeCost,txtHealthLvl,txtShieldLvl,txtGunUpgradeCost,txtGunPrice,txtGunDamageCost,txtGunTitle,txtHealthVoltTitle,txtSpecial,txtCurrentDamage,txtNextDamage,txtCurrentHealth,txtNextHealth,txtCurrentSpecial,txtNextSpecial;
	public GameObject selectedSprite;
	public GameObject lockSprite,gunUpgradeBarSprite,gunDamageBar,gunCapacityBar,shipStabilityBar;
	public GameObject GunUpgradePanel;
	public GameObject GunBuyPanel;
	//Gun Panel
	public GameObject GunsModelParent;
	public GameObject[] GunsModelArray;
	/// <summary>
	/// Zero-based index into GunsModelArray, STATCONSTANTS.gunNames and STATCONSTANTS.gunCoinPrice.
	/// The stored gun id is this value plus one, so index 0 is gun 1.
	/// </summary>
	int gunMoveCounter=0;
	public tk2dUIItem btnBack,btnGunLeft,btnGunRight,btnShieldUpgrade,btnUpgradeGunDamage,btnBuyGun,btnHealthandVoltUpgrade,btnPlay,btnSelect;
	public GameObject fullyUpgradedCapacity,fullyUpgradedDamage,fullyUpgradedStability;
	/// <summary>
	/// Chooses what btnHealthandVoltUpgrade buys: health paid in cash when true, volt paid in coins
	/// when false. Set by OnHealthPressed and OnVoltPressed.
	/// </summary>
	bool isHealthSelected=true;
	public GameObject EnergyWarningDialog;
	public TextMesh gunCapacity;
	public AudioSource upgradeSound;
	public AnimateTweenUsingPositionArray StoreMainPanel;
	/// <summary>
	/// Raised from startLevelCode, once the play energy tween finishes and just before LoadingScene
	/// is loaded.
	/// </summary>
	public static event Action OnStorePlayPressed;

	/// <summary>
	/// Raised on a successful gun damage purchase, but only while the store tutorial has not been
	/// marked shown.
	/// </summary>
	public static event Action OnGunUpgraded;
	/// <summary>
	/// OnShieldPressed, OnAirStrikePressed and OnLaserPressed each set exactly one of these three
	/// flags. onShieldUpgradePressed tests them in the order shield, air strike, laser.
	/// </summary>
	bool isShield=true;
	bool isAirStrike;
	bool isLaser;
	public tk2dSprite VoltHealthSprite;
	public static event Action OnShieldUpgraded;

	public GameObject weaponBuyDialogue;
	/// <summary>
	/// Like onSpecialPanelPressed, raised only while the store tutorial has not been marked shown.
	/// </summary>
	public static event Action onGunPanelPressed;
	public static event Action onSpecialPanelPressed;

	void Awake () {
	}






	void OnEnable () {

		// Clears the play-tween flag on entry so the handlers below are not blocked.
		// startLevelCode is the only other place that clears it.
		Constants.isEnergyBarTweening=false;
		Debug.Log("Energy tween : "+Constants.isEnergyBarTweening);
		StoreMainPanel.MoveToPostion(0,false,0.4f);
		Constants.Current_Scene = Constants.Android_Scene.STORE;
		Constants.prevScene=Constants.Android_Scene.LEVELSELECT;
		AdManager.ShowPHContent("store_open");
		// The store tag is appended on every visit, so repeated visits make this analytics string
		// longer.
		Constants.EventStringGamePlay+=":Store";
		GAManager.Instance.LogDesignEvent(Constants.EventStringGamePlay);
		
		GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store");
		updateCashCoin();
		Constants.IsFirstTime=true;
		checkGunsUnlocked ();
		updateDamageBar(gunMoveCounter+1);
		
		// Each handler added here is removed in OnDisable. Without that pairing, every
		// disable/enable cycle would add one more copy, and one click would run a handler several
		// times.
		btnGunUpgrade.OnClick+=OnGunUpgradeClicked;
		btnShipUpgrade.OnClick+=OnShipUpgradeClicked;
		btnSpecialupgrade.OnClick+=OnSpecialUpgradeClicked;
		btnBack.OnClick+=onBackPressed;
		btnGunLeft.OnClick+=onGunLeftPressed;
		btnGunRight.OnClick+=onGunRightPressed;
		btnHealthandVoltUpgrade.OnClick+=onHealthUpgradePressed;
		btnUpgradeGunDamage.OnClick+=onUpgradeGunDamagePressed;
		btnBuyGun.OnClick+=onBuyGunPressed;
		btnSelect.OnClick+=onSelectGunPressed;
		btnPlay.OnClick+=onPlayPressed;
	
		
		// The offer shows only on level 4, only while the offer gun is still locked, and only
		// once. OneTimeOfferShown is set before the dialog opens, and it is also set when the gun
		// is already unlocked, so the offer never shows after that.
		if (PreferenceManager.getLevelNumber () == 4) {
			if(!PreferenceManager.getIsGunUnLocked(Constants.OneTimeOffer_Id))
			{	
				if(PreferenceManager.OneTimeOfferShown==false)
				{
					PreferenceManager.OneTimeOfferShown=true;
					// While this flag is set, the three panel buttons do nothing. onWeaponBuyYes
					// and onWeaponBuyNo clear it.
					Constants.isWeaponShowing=true;
					weaponBuyDialogue.SetActive(true);
				}
			}
			else
			{
				PreferenceManager.OneTimeOfferShown=true;				
			}
		}

	}
	
	void OnDisable()
	{
		// Removes exactly the eleven handlers OnEnable added, so a later OnEnable starts from a
		// single subscription each.
		btnBack.OnClick-=onBackPressed;
		btnGunLeft.OnClick-=onGunLeftPressed;
		btnGunRight.OnClick-=onGunRightPressed;
		btnHealthandVoltUpgrade.OnClick-=onHealthUpgradePressed;
		btnUpgradeGunDamage.OnClick-=onUpgradeGunDamagePressed;
		btnBuyGun.OnClick-=onBuyGunPressed;
		btnSelect.OnClick-=onSelectGunPressed;
		btnPlay.OnClick-=onPlayPressed;
		btnGunUpgrade.OnClick-=OnGunUpgradeClicked;
		btnShipUpgrade.OnClick-=OnShipUpgradeClicked;
		btnSpecialupgrade.OnClick-=OnSpecialUpgradeClicked;
	}
	//Store Panel Callbacks
	void OnGunUpgradeClicked () {

		// Blocks panel changes while the one-time weapon offer dialog is open.
		if(Constants.isWeaponShowing == true)
		{
			return;
		}
		// The cost text and the tutorial event below run before the tween check. They still happen
		// when the panel switch is skipped.
		txtGunDamageCost.text = getGunDamagePrice (gunMoveCounter+1).ToString ();
		Debug.Log("gun upgrade"+Constants.isEnergyBarTweening);

		if (!PreferenceManager.getStoreTutorialShown ()) {
			if(onGunPanelPressed != null)
				onGunPanelPressed();
		}

		if(Constants.isEnergyBarTweening)
		{
			return;
		}
		Debug.Log("gun upgrade");
		panelMain.SetActive (false);
		panelGunUpgrade.SetActive (true);
		Constants.Current_Scene = Constants.Android_Scene.STORE_GUNUPGRADE;
		// Both scene markers are set to the gun panel. onNext and onPrev choose their step by
		// switching on Current_Scene.
		Constants.prevScene = Constants.Android_Scene.STORE_GUNUPGRADE;
		GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Guns");

	}
	void OnSpecialUpgradeClicked () {

		if(Constants.isWeaponShowing == true)
		{
			return;
		}

		if(Constants.isEnergyBarTweening)
		{
			return;
		}
		// As in the gun handler, the tutorial event fires only until the store tutorial is marked
		// shown. Here it comes after both guard checks.
		Constants.prevScene = Constants.Android_Scene.STORE_SPECIALUPGRADE;
		Constants.Current_Scene = Constants.Android_Scene.STORE_SPECIALUPGRADE;
		if (!PreferenceManager.getStoreTutorialShown ()) {
			if(onSpecialPanelPressed != null)
				onSpecialPanelPressed();
		}

		panelMain.SetActive (false);
		// Resets the special panel to the shield choice, with its level, cost and flags, each time
		// it opens.
		OnShieldPressed();
		panelSpecialUpgrade.SetActive (true);
		txtHealthUpgradeCost.text = getHealthCost ().ToString ();
		GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:SpecialPowers");
	}
	void OnShipUpgradeClicked () {

		if(Constants.isWeaponShowing == true)
		{
			return;
		}

		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		Constants.prevScene = Constants.Android_Scene.STORE_SHIPUPGRADE;
		Constants.Current_Scene = Constants.Android_Scene.STORE_SHIPUPGRADE;
		// Each time the ship panel opens, it starts in health mode, so the buy button spends cash
		// on health.
		OnHealthPressed();
		panelMain.SetActive (false);
		
		panelShipUpgrade.SetActive (true);
		GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Player");
	}

	#region weapon buy methods
	private void onWeaponBuyYes()
	{
		Constants.isWeaponShowing=false;
		weaponBuyDialogue.SetActive(false);
		// The flag must be cleared first. OnGunUpgradeClicked returns early while isWeaponShowing
		// is true and would not open the gun panel.
		OnGunUpgradeClicked();
		Debug.Log("GunMovecounter"+gunMoveCounter);
		// The offer targets gun 3, at index 2: from index 0 two steps right reach it, from 1 one
		// step right, and at 2 the panel already shows it.
		if(gunMoveCounter==0)
		{
			onGunRightPressed();onGunRightPressed();
		}
		else if(gunMoveCounter==1)
		{
			onGunRightPressed();
		}
	
	}
	private void onWeaponBuyNo()
	{
		Constants.isWeaponShowing=false;
		weaponBuyDialogue.SetActive(false);
	}
	#endregion
	//Buttons Api callbackss
	public void onPlayPressed () {

		// Pressing play again while the energy bar animates does nothing, so energy cannot be
		// consumed twice.
		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		
		// With no energy available, only the warning dialog opens. No energy is consumed and no
		// scene changes.
		if(!EnergyHandler.Instance.isEnergyAvailable())
		{
			Debug.Log("Not Enough Energy");
			EnergyWarningDialog.SetActive(true);
			return;
		}
		
		// tweenPlay consumes the energy and starts the bar animation. Its completion chain ends in
		// startLevelCode, which loads LoadingScene.
		tweenPlay();

	
		// With StoreFromMenu set, this only marks GAMEPLAY and leaves the scene load to
		// startLevelCode after the tween. Otherwise the load starts here at once.
		if (Constants.StoreFromMenu) {
			Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		} else {
			Debug.Log("Scene name changed");
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
				Application.LoadLevel("LoadingScene");
		}
	}
	private void onBackPressed () {

		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// Deactivating the store runs OnDisable, which removes the button handlers before the
		// Menus scene loads.
		this.gameObject.SetActive (false);
		Constants.Current_Scene = Constants.Android_Scene.MENU;
		Application.LoadLevel("Menus");
	}
	
	private void onGunLeftPressed () {

		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// At index 0 nothing happens. Otherwise the current model is hidden, the previous one
		// shown, and the lock/buy state refreshed for the new gun. Example: index 1 moves to 0,
		// gun 1's model and state are shown, and the left arrow is hidden.
		if(gunMoveCounter!=0)
		{
			GunsModelArray[gunMoveCounter].SetActive(false);
			
			gunMoveCounter--;

			GunsModelArray[gunMoveCounter].SetActive(true);
			checkGunsUnlocked();

			txtGunTitle.text=STATCONSTANTS.gunNames[gunMoveCounter];
			if(gunMoveCounter==0)
			{
				btnGunLeft.gameObject.SetActive (false);
			}
			
			gunFullyUpgraded(gunMoveCounter+1);

			btnGunRight.gameObject.SetActive(true);
		}
		
	}
	
	private void onGunRightPressed()  {

		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// The upper bound is the last model index. Example with 8 models: index 6 moves to 7, gun
		// 8 is shown, and the right arrow is hidden because no gun follows.
		if(gunMoveCounter<GunsModelArray.Length-1)
		{
			GunsModelArray[gunMoveCounter].SetActive(false);
			gunMoveCounter++;		
			GunsModelArray[gunMoveCounter].SetActive(true);
			checkGunsUnlocked();

			txtGunTitle.text=STATCONSTANTS.gunNames[gunMoveCounter];
			
			if(gunMoveCounter==GunsModelArray.Length-1)
				btnGunRight.gameObject.SetActive (false);

			gunFullyUpgraded(gunMoveCounter+1);
			
			btnGunLeft.gameObject.SetActive(true);
		}
		
	}
	//Health up
	public void OnHealthPressed () {
		isHealthSelected=true;
		txtHealthVoltTitle.text="Health Level";
		// Animates from the number currently on screen to the stored health. Convert.ToInt32
		// requires txtCurrentHealth to hold an integer string, or it throws FormatException. The
		// "next" preview is current health plus SC.HEALTH_STEP.
		Methods.AnimateText (this,txtCurrentHealth,Convert.ToInt32(txtCurrentHealth.text),PreferenceManager.getPlayeHealth(),0.2f);
		Methods.AnimateText (this,txtNextHealth,PreferenceManager.getPlayeHealth(),PreferenceManager.getPlayeHealth()+SC.HEALTH_STEP,1);


		txtCurrentHealth.text = PreferenceManager.getPlayeHealth().ToString();
		txtNextHealth.text=(PreferenceManager.getPlayeHealth()+SC.HEALTH_STEP).ToString();
		txtHealthUpgradeCost.text = getHealthCost().ToString();
		VoltHealthSprite.SetSprite (11);
		
	}
	//volt up
	public void OnVoltPressed () {
		isHealthSelected=false;
		txtHealthVoltTitle.text = "Volt Level";
		
		// Animates from whatever the field shows, possibly a health value, toward the stored volt
		// level. The same text fields are shared by health and volt.
		Methods.AnimateText (this,txtCurrentHealth,Convert.ToInt32(txtCurrentHealth.text),PreferenceManager.getPlayePower(),0.2f);
		Methods.AnimateText (this,txtNextHealth,PreferenceManager.getPlayePower(),PreferenceManager.getPlayePower()+SC.POWER_STEP,0.2f);
		
		
		txtCurrentHealth.text = PreferenceManager.getPlayePower().ToString();
		txtNextHealth.text=(PreferenceManager.getPlayePower()+SC.POWER_STEP).ToString();
		txtHealthUpgradeCost.text = getVoltCost().ToString();
		VoltHealthSprite.SetSprite (13);
	}
	private void onHealthUpgradePressed () {
		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		if(isHealthSelected)
		{
			// Health is paid in cash. setHealthPrice stores the price just paid, so the next
			// getHealthCost is that price times 1.2, rounded up.
			int cost = getHealthCost();
			if (PreferenceManager.getPlayerCash() >= cost) {
				GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Player:Health:Success");
				// The health level rises by SC.HEALTH_STEP per purchase and volt by SC.POWER_STEP,
				// the same steps the previews in OnHealthPressed and OnVoltPressed add.
				PreferenceManager.UpdatePlayerHealth(SC.HEALTH_STEP);

				PreferenceManager.decrementPlayerCash(cost);
				Debug.Log("HealtPrice "+cost);
				PreferenceManager.setHealthPrice(cost);
				updateCashCoin();
				
				Methods.playSound(upgradeSound);
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQCA");
				// Refreshes the level, preview and cost texts from the new stored values.
				OnHealthPressed();
			
				
			} else {
				// Shortfall path: CashSelected true picks the cash shop, and beforePlusScene
				// records where to return to. The top bar opens for the full cost, not the
				// difference.
				Constants.EventStringStore+= "HeliCopter:Health:Buy:AddCash:";
				Constants.CashSelected = true;
				Constants.isFromCashBought = true;
				Constants.beforePlusScene = Constants.Current_Scene;
				
				topBar.showCashDirect(cost);
			}
		}
		else
		{
			// Volt is paid in coins. The price just paid is stored so getVoltCost can scale it for
			// the next purchase.
			int cost = getVoltCost();
			if (PreferenceManager.getPlayerCoins() >= cost) {
				GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Player:VoltLevel:Success");
				PreferenceManager.UpdatePlayerPower(SC.POWER_STEP);
				
				PreferenceManager.decrementPlayerCoins(cost);
				Debug.Log("VoltPrice "+cost);
				PreferenceManager.setVoltPrice(cost);
				updateCashCoin();
				
			
				
				Methods.playSound(upgradeSound);
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQCA");
				OnVoltPressed();
			} else {
				Constants.EventStringStore+= "HeliCopter:VoltLevel:Buy:AddDiamonds:";
				// CashSelected false sends the shortfall to the gem shop, since volt is paid in
				// coins.
				Constants.CashSelected = false;
				Constants.isFromCashBought = true;
				Constants.beforePlusScene = Constants.Current_Scene;
				
				topBar.showGemsDirect(cost);
			}
		
		}
	}
	//Shield Up
	void OnShieldPressed () {
		Methods.AnimateText (this,txtCurrentSpecial,Convert.ToInt32(txtCurrentSpecial.text),PreferenceManager.getInvisiabilityLevel(),0.2f);
		Methods.AnimateText (this,txtNextSpecial,PreferenceManager.getInvisiabilityLevel(),PreferenceManager.getInvisiabilityLevel()+SC.SPECIAL_POWER_STEP,1);

		txtCurrentSpecial.text = PreferenceManager.getInvisiabilityLevel().ToString();
		txtNextSpecial.text=(PreferenceManager.getInvisiabilityLevel()+SC.SPECIAL_POWER_STEP).ToString();
		txtSpecialUpgradeCost.text = getInvulCost ().ToString();
		txtSpecial.text = "Shield level";
		isShield = true;
		isLaser = false;
		isAirStrike = false;
	}
	
	void OnAirStrikePressed () {
		Methods.AnimateText (this,txtCurrentSpecial,Convert.ToInt32(txtCurrentSpecial.text),PreferenceManager.getAirStrikeLevel(),0.2f);
		Methods.AnimateText (this,txtNextSpecial,PreferenceManager.getAirStrikeLevel(),PreferenceManager.getAirStrikeLevel()+SC.SPECIAL_POWER_STEP,1);

		txtCurrentSpecial.text = PreferenceManager.getAirStrikeLevel().ToString();
		txtNextSpecial.text=(PreferenceManager.getAirStrikeLevel()+SC.SPECIAL_POWER_STEP).ToString();
		txtSpecialUpgradeCost.text = getAirCost ().ToString();
		txtSpecial.text = "Air Strike level";
		isShield = false;
		isLaser = false;
		isAirStrike = true;
	}
	
	void OnLaserPressed () {
		Methods.AnimateText (this,txtCurrentSpecial,Convert.ToInt32(txtCurrentSpecial.text),PreferenceManager.getLaserLevel(),0.2f);
		Methods.AnimateText (this,txtNextSpecial,PreferenceManager.getLaserLevel(),PreferenceManager.getLaserLevel()+SC.SPECIAL_POWER_STEP,1);
		Debug.Log("LASER====="+PreferenceManager.getLaserLevel());
		txtCurrentSpecial.text = PreferenceManager.getLaserLevel().ToString();
		txtNextSpecial.text=(PreferenceManager.getLaserLevel()+SC.SPECIAL_POWER_STEP).ToString();
		txtSpecialUpgradeCost.text = getLaserCost ().ToString();

		txtSpecial.text = "Laser Bomb level";
		isShield = false;
		isLaser = true;
		isAirStrike = false;
	}
	
	//Shield Up
	void onShieldUpgradePressed () {

		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// All three special powers are paid in coins. Only the shield purchase raises the tutorial
		// event.
		if(isShield)
		{
			int cost = getInvulCost ();
			if (PreferenceManager.getPlayerCoins () >= cost) {
				if (!PreferenceManager.getStoreTutorialShown ()) {
						if(OnShieldUpgraded != null)
							OnShieldUpgraded();
				}

				GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:SpecialPower:Shiled:Success");
				PreferenceManager.upgradeInvisiabilityLevel(SC.SPECIAL_POWER_STEP);
				PreferenceManager.decrementPlayerCoins (cost);
				PreferenceManager.setShieldPrice(cost);
				updateCashCoin ();
				Methods.playSound(upgradeSound);
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQCA");
				OnShieldPressed ();
				
			} else {
				Constants.EventStringStore+="SpecialPower:Shield:Buy:AddDiamonds:";
				Constants.CashSelected = false;
				Constants.isFromCashBought = true;
				Constants.beforePlusScene = Constants.Current_Scene;
				
				topBar.showGemsDirect(cost);
			}
		}
		else if (isAirStrike) {
			int cost = getAirCost ();

			if (PreferenceManager.getPlayerCoins () >= cost) {
				GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:SpecialPower:AirStrike:Success");
				PreferenceManager.upgradeAirStrikeLevel (SC.SPECIAL_POWER_STEP);
				PreferenceManager.decrementPlayerCoins (cost);
				PreferenceManager.setAirStrikePrice(cost);
				updateCashCoin ();
				Methods.playSound(upgradeSound);
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQCA");
				OnAirStrikePressed ();
			}  else {
				Constants.EventStringStore+="SpecialPower:AirStrike:Buy:AddDiamonds:";
				Constants.CashSelected = false;
				Constants.isFromCashBought = true;
				Constants.beforePlusScene = Constants.Current_Scene;
				
				topBar.showGemsDirect(cost);
			}
		} else if (isLaser) {
			int cost = getLaserCost ();
			if (PreferenceManager.getPlayerCoins () >= cost) {
				GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:SpecialPower:LaserMissile:Success");
				PreferenceManager.upgradeLaserLevel (SC.SPECIAL_POWER_STEP);
				PreferenceManager.decrementPlayerCoins (cost);
				// The laser price is stored through setRocketPrice and read back in getLaserCost
				// through getrocketPrice.
				PreferenceManager.setRocketPrice(cost);
				updateCashCoin ();
				Methods.playSound(upgradeSound);
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQCA");
				OnLaserPressed ();
			} else {
				Constants.EventStringStore+="SpecialPower:LaserMissile:Buy:AddDiamonds:";
				Constants.CashSelected = false;
				Constants.isFromCashBought = true;
				Constants.beforePlusScene = Constants.Current_Scene;
				
				topBar.showGemsDirect(cost);
			}
		}
	}
	
	private void onSelectGunPressed () {
		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// Only an unlocked gun can be selected. The one-based id is stored, and checkGunsUnlocked
		// compares against it.
		if(PreferenceManager.getIsGunUnLocked(gunMoveCounter + 1)){
			
			PreferenceManager.setSelectedGun(gunMoveCounter+1);
			selectedSprite.SetActive(true);
		}
	}
	private void onUpgradeGunDamagePressed () {
		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// The price uses the one-based id, while the damage step below takes the zero-based index.
		int cost = getGunDamagePrice (gunMoveCounter+1);
		if (PreferenceManager.getPlayerCash () >= cost) {

			if (!PreferenceManager.getStoreTutorialShown ()) {
					if(OnGunUpgraded != null)
						OnGunUpgraded();
			}
			PreferenceManager.decrementPlayerCash (cost);
			GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Store:Gun:Gun"+(gunMoveCounter+1));
			updateCashCoin ();
			// Adds one damage step, (max − min) / TotalGunUpgrades for this gun. Example: min 10,
			// max 30, 10 upgrades gives +2 per purchase. The texts then show the new damage and
			// the next value, rounded to 3 decimals.
			PreferenceManager.upgradeGunDamage (gunMoveCounter + 1,getGunDamageUpdate(gunMoveCounter));
			txtCurrentDamage.text = System.Math.Round(PreferenceManager.getGunDamage (gunMoveCounter+1),3).ToString ();
			txtNextDamage.text=System.Math.Round(getGunDamageLevel(gunMoveCounter),3).ToString ();
			// Stores the price paid, so getGunDamagePrice returns it times the gun's
			// GunDamagePriceStep, rounded up.
			PreferenceManager.setGunDamagePrice(gunMoveCounter+1,cost);
			txtGunUpgradeCost.text = getGunDamagePrice (gunMoveCounter+1).ToString ();
			updateDamageBar(gunMoveCounter+1);
			// May show the fully-upgraded badges and check the gun achievements after the damage
			// change.
			gunFullyUpgraded(gunMoveCounter+1);

			Methods.playSound(upgradeSound);
			PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQCA");
		} else {
			Constants.EventStringStore+="Gun"+(gunMoveCounter-1)+":Price"+cost+":Buy:AddCash:";
			Constants.CashSelected = true;
			Constants.isFromCashBought = true;
			Constants.beforePlusScene = Constants.Current_Scene;
			
			topBar.showCashDirect(cost);
		}
		
	}
	
	private void onBuyGunPressed () {

		if(Constants.isEnergyBarTweening)
		{
			return;
		}

		// The unlock price comes from gunCoinPrice at the zero-based index and is paid in coins.
		// The panel switches to the upgrade view before the unlock is saved.
		if (PreferenceManager.getPlayerCoins () >= STATCONSTANTS.gunCoinPrice [gunMoveCounter]) {
			
			GunBuyPanel.SetActive(false);
			
			lockSprite.SetActive(false);
			
			btnSelect.gameObject.SetActive(true);
			GunUpgradePanel.SetActive(true);
			
			txtGunDamageCost.text = getGunDamagePrice (gunMoveCounter+1).ToString ();
			txtCurrentDamage.text = System.Math.Round(PreferenceManager.getGunDamage (gunMoveCounter+1),3).ToString ();
			txtNextDamage.text=System.Math.Round(getGunDamageLevel(gunMoveCounter),3).ToString ();
			
			
			PreferenceManager.setIsGunUnLocked (gunMoveCounter + 1, true);
			PreferenceManager.decrementPlayerCoins (STATCONSTANTS.gunCoinPrice [gunMoveCounter]);
			updateCashCoin ();
			Methods.playSound(upgradeSound);
			// The all-guns achievement checks that gun ids 2 through 8 are unlocked.
			if(PreferenceManager.getIsGunUnLocked(2) && PreferenceManager.getIsGunUnLocked(3) && PreferenceManager.getIsGunUnLocked(4) && PreferenceManager.getIsGunUnLocked(5) && PreferenceManager.getIsGunUnLocked(6)  && PreferenceManager.getIsGunUnLocked(7) && PreferenceManager.getIsGunUnLocked(8))
			{
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQAw");
			}

			GAManager.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Buy:Gun"+(gunMoveCounter+1));
		} else {
			Constants.EventStringStore+="Gun"+(gunMoveCounter-1)+":Price"+STATCONSTANTS.gunCoinPrice [gunMoveCounter]+":Buy:AddDiamonds:";
			Constants.CashSelected = false;
			Constants.isFromCashBought = true;
			Constants.beforePlusScene = Constants.Current_Scene;
			
			topBar.showGemsDirect(STATCONSTANTS.gunCoinPrice [gunMoveCounter]);
		}
		
	}
	
	
	
	//Update Api callbacks
	public void updateCashCoin () {
		topBar.updateCashAndGems ();

	}
	
	
	public void checkGunsUnlocked () {
		// An unlocked gun shows the upgrade panel with its damage price and damage values. A
		// locked gun shows the lock and the buy panel with its coin price.
		if (PreferenceManager.getIsGunUnLocked (gunMoveCounter + 1)) {
			lockSprite.SetActive (false);
			
			btnSelect.gameObject.SetActive (true);
			GunBuyPanel.SetActive (false);
			GunUpgradePanel.SetActive (true);
			
			txtGunDamageCost.text = getGunDamagePrice (gunMoveCounter + 1).ToString ();
			txtCurrentDamage.text = System.Math.Round(PreferenceManager.getGunDamage (gunMoveCounter + 1),3).ToString ();
			txtNextDamage.text=System.Math.Round(getGunDamageLevel(gunMoveCounter),3).ToString ();
			
		} else {
			txtGunPrice.text = STATCONSTANTS.gunCoinPrice [gunMoveCounter].ToString ();
			lockSprite.SetActive (true);
			btnSelect.gameObject.SetActive (false);
			GunBuyPanel.SetActive (true);
			GunUpgradePanel.SetActive (false);
		}
		
		//  If Gun is Selected
		if (gunMoveCounter + 1 == PreferenceManager.getSelectedGun ()) {
			selectedSprite.SetActive (true);
			btnSelect.gameObject.SetActive(false);
		} else {
			selectedSprite.SetActive (false);
		}
		
		updateDamageBar(gunMoveCounter+1);
	}
	
	void onNext() {

		// Ignored while the tutorial object is active. A null storeTutorial does not block.
		if(storeTutorial != null)
		{
			if(storeTutorial.activeSelf)
				return;
		}

		// Steps forward: gun panel, then ship panel, then special panel. From the special panel,
		// Next acts as pressing play.
		switch (Constants.Current_Scene) {
		case Constants.Android_Scene.STORE_GUNUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE_SHIPUPGRADE;
			panelGunUpgrade.gameObject.SetActive(false);
			panelShipUpgrade.gameObject.SetActive(true);
			txtHealthUpgradeCost.text = getHealthCost ().ToString ();
			Debug.Log("1SN");
			break;
		case Constants.Android_Scene.STORE_SHIPUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE_SPECIALUPGRADE;
			panelShipUpgrade.gameObject.SetActive(false);
			panelSpecialUpgrade.gameObject.SetActive(true);
			panelGunUpgrade.gameObject.SetActive(false);
			txtSpecialUpgradeCost.text = getInvulCost ().ToString ();
			Debug.Log("2SN");
			break;
		case Constants.Android_Scene.STORE_SPECIALUPGRADE:
			
			onPlayPressed();
			Debug.Log("3SN");
			
			
			break;
		}
	}
	void onPrev() {

		if(storeTutorial != null)
		{
			if(storeTutorial.activeSelf)
				return;
		}

		// Steps back in the reverse order. From the gun panel it returns to the main panel.
		switch (Constants.Current_Scene) {
		case Constants.Android_Scene.STORE_GUNUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE;
			panelGunUpgrade.gameObject.SetActive(false);
			panelMain.gameObject.SetActive(true);
			panelSpecialUpgrade.SetActive(false);
			Debug.Log("1SP");
			break;
		case Constants.Android_Scene.STORE_SHIPUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE_GUNUPGRADE;
			panelShipUpgrade.gameObject.SetActive(false);
			panelGunUpgrade.gameObject.SetActive(true);
			panelSpecialUpgrade.SetActive(false);
			// The gun price shown here comes from the selected gun's id, not from the gun under
			// the carousel index.
			txtGunDamageCost.text = getGunDamagePrice (PreferenceManager.getSelectedGun()).ToString ();
			Debug.Log("2SP");
			break;
		case Constants.Android_Scene.STORE_SPECIALUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE_SHIPUPGRADE;
			panelSpecialUpgrade.SetActive(false);
			panelShipUpgrade.SetActive(true);
			txtHealthUpgradeCost.text = getHealthCost ().ToString ();
			Debug.Log("3SP");

			break;
		}
	}
	
	//Costs for each stuff
	//Health
	public int getHealthCost () {
		
		int cost = PreferenceManager.getHealhPrice();
		Debug.Log("Price"+cost);
		// A stored price of 0 means health was never bought, so the base cost applies.
		if (cost == 0)
		{
			cost=SC.HEALTH_BASE_COST;
			return cost;
		}
		// Example: last price 100 gives 120, and last price 101 gives ceil(121.2) = 122.
		float updateCost = Mathf.Ceil (cost * 12 / 10f);
		return (int)updateCost;
		
	}

	//Volt
	public int getVoltCost () {
		
		int cost = PreferenceManager.getVoltPrice();
		Debug.Log("Price"+cost);
		if (cost == 0)
		{
			cost=SC.POWER_BASE_COST;
			return cost;
		}
		// Same pattern as health: base cost until a price is stored, then the last price times
		// SC.POWER_STEP_COST, rounded up.
		float updateCost = Mathf.Ceil (cost * SC.POWER_STEP_COST);
		return (int)updateCost;
		
	}
	//Shield Price
	public int getInvulCost () {
		int cost = PreferenceManager.getShieldPrice();
		if (cost == 0)
		{
			cost = SC.BASE_PRICE_INVUL;
			return cost;
		}
		// Shield uses the base price first, then the last paid price times SC.INVUL_PRICE_STEP,
		// rounded up.
		float updateCost = Mathf.Ceil (cost * SC.INVUL_PRICE_STEP);
		return (int)updateCost;
	}
	
	public int getAirCost () {

		int cost = PreferenceManager.getAirStrikePrice();
		Debug.Log("Price"+cost);
		if (cost == 0)
		{
			cost=SC.BASE_PRICE_AIRSTRIKE;
			return cost;
		}
		float updateCost = Mathf.Ceil (cost * SC.AIRSTRIKE_PRICE_STEP);
		return (int)updateCost;
		
	}
	
	public int getLaserCost () {
		int cost = PreferenceManager.getrocketPrice();
		Debug.Log("Price"+cost);
		if (cost == 0)
		{
			cost=SC.BASE_PRICE_LASER;
			return cost;
		}
		float updateCost = Mathf.Ceil (cost * SC.LASER_PRICE_STEP);
		return (int)updateCost;
		
	}
	private int getPowerCoinStep (int powerLevel) {
		// The highest threshold is checked first, so a level meeting both P_LEVEL_3 and P_LEVEL_2
		// gets the advanced step.
		if (powerLevel >= SC.P_LEVEL_3)
			return SC.PRICE_STEPPING_POWER_ADVANCED;
		
		if (powerLevel >= SC.P_LEVEL_2)
			return SC.PRICE_STEPPING_POWER_INTERMEDIATE;
		return SC.PRICE_STEPPING_POWER_PRIMARY;
	}
	
	/// <summary>
	/// Only ids 1 to 4 have a reload time. Any other id returns -1.
	/// </summary>
	public float getReloadTime(int id) {
		if (id == 1)
		{
			return PreferenceManager.getAirGunReloadTime1 ();}
		
		if (id == 2)
		{
			return PreferenceManager.getAirGunReloadTime2 ();}
		
		if (id == 3)
		{
			return PreferenceManager.getAirGunReloadTime3 ();}
		
		if (id == 4)
		{
			return PreferenceManager.getAirGunReloadTime4 ();}
		
		return -1f;
		
	}
	
	/// <summary>
	/// Ids outside 1 to 4 change nothing.
	/// </summary>
	public void upgradeReloadTime (int id) {
		
		if (id == 1)
		{
			PreferenceManager.upgradeAirGunReloadTime1 ();
		}
		
		if (id == 2)
		{
			PreferenceManager.upgradeAirGunReloadTime2 ();
		}
		
		if (id == 3)
		{
			PreferenceManager.upgradeAirGunReloadTime3 ();
		}
		
		if (id == 4)
		{
			PreferenceManager.upgradeAirGunReloadTime4 ();
		}
		
	}
	
	public void updateDamageBar(int id){
		// The id is one-based, so the stat arrays are read at id-1.
		float minDamage = STATCONSTANTS.GunMinDamage [id-1];
		float maxDamage = STATCONSTANTS.GunMaxDamage [id-1];
		float currentDamage = PreferenceManager.getGunDamage(id);
		
		// p is how far the current damage lies between min and max. Example: damage 20 with min 10
		// and max 30 gives 0.5.
		float p = (currentDamage-minDamage)/(maxDamage -minDamage);
	}
	
	
	public int getGunUpgradePrice (int id) {
		// Price is the base price plus the seconds of reload time already removed (max minus
		// current) times the per-gun step.
		return (int)(STATCONSTANTS.GunRateBasePrice [id-1] + (STATCONSTANTS.GunMaxReloadTime [id-1] -getReloadTime(id))* STATCONSTANTS.GunRatePriceStep [id-1]);
	}
	
	public int getGunDamagePrice(int id){
		int cost = PreferenceManager.getGunPrice(id);
		Debug.Log("Price"+cost);
		// A stored price of 0 means no damage upgrade was bought for this gun yet, so the gun's
		// base price applies.
		if (cost == 0)
		{
			cost=STATCONSTANTS.GunDamageBasePrice [id - 1];
			return cost;
		}
		float updateCost = Mathf.Ceil (cost * STATCONSTANTS.GunDamagePriceStep [id-1]);
		return (int)updateCost;
		
	}
	
	/// <summary>
	/// Takes the zero-based index; callers pass gunMoveCounter. Returns the stored damage of gun
	/// id+1 plus one upgrade step, which is the preview shown as the next damage.
	/// </summary>
	private float getGunDamageLevel(int id)
	{
		
		float MinDamage = STATCONSTANTS.GunMinDamage[id];
		float MaxDamage = STATCONSTANTS.GunMaxDamage[id];
		
		float MinDamageVariation = (MaxDamage - MinDamage) / STATCONSTANTS.TotalGunUpgrades;
		
		float newDmg = MinDamageVariation + PreferenceManager.getGunDamage(id+1);
		return newDmg;
	}
	
	private float getGunDamageUpdate(int id)
	{
		
		float MinDamage = STATCONSTANTS.GunMinDamage[id];
		float MaxDamage = STATCONSTANTS.GunMaxDamage[id];
		
		float MinDamageVariation = (MaxDamage - MinDamage) / STATCONSTANTS.TotalGunUpgrades;
		return MinDamageVariation;
	}
	
	public int getGunCapacityPrice(int id){
		int minCapacity = STATCONSTANTS.GunMinCapacity [id-1];
		int maxCapacity = STATCONSTANTS.GunMaxCapacity [id-1];
		
		int currentCapacity = PreferenceManager.getGunCapacity(id);
		
		// The float cast keeps this from being integer division. Example: 5 of 20 gives 0.25, so
		// the price is ceil(base + 0.25 × step).
		float p = (float)currentCapacity/maxCapacity;
		
		float gunChargePrice = Mathf.Ceil(STATCONSTANTS.GunCapacityBasePrice [id-1] + p * STATCONSTANTS.GunCapacityPriceStep [id-1]);
		
		return (int)gunChargePrice;
	}
	
	public int getGunReloadPrice(int id){
		
		float MaxReload = STATCONSTANTS.GunMaxReloadTime [id-1];
		float MinReload = STATCONSTANTS.GunMinReloadTime [id-1];
		
		float c = getReloadTime(id);
		
		// The reload time falls from max to min as it is upgraded, so the price's fraction runs from max.
		float p = 100*Methods.getPercentage(MaxReload, MinReload, c);
		
		float gunGunReloadPrice = Mathf.Ceil(STATCONSTANTS.GunRateBasePrice [id-1] + p* STATCONSTANTS.GunRatePriceStep [id-1]);
		
		return (int)gunGunReloadPrice;
	}
	
	
	private void gunFullyUpgraded(int id)
	{
		// At max capacity, the capacity badge replaces the whole upgrade panel. At max damage,
		// only the damage badge is shown.
		if (PreferenceManager.getGunCapacity(id) >= STATCONSTANTS.GunMaxCapacity[id-1])
		{	
			fullyUpgradedCapacity.SetActive(true);
			GunUpgradePanel.SetActive(false);
		}
		else
		{
			fullyUpgradedCapacity.SetActive(false);
		}
		
		if(PreferenceManager.getGunDamage(id) >= STATCONSTANTS.GunMaxDamage[id-1])
		{
			fullyUpgradedDamage.SetActive(true);
			
		}
		else
		{
			fullyUpgradedDamage.SetActive(false);
		}

		// Both achievement checks run on every call, whichever gun is shown.
		firstGunFullyUpgraded ();
		
		fullyUpgradedAllGuns ();
	}

	private void tweenPlay()
	{
		Debug.Log("TweenPplay");
		Debug.Log("Energy Tween Started");
		// This flag blocks the store's button handlers until startLevelCode clears it.
		Constants.isEnergyBarTweening=true;
		topBar.energyBarUpdate(false);
		EnergyHandler.Instance.consumeEnergyForLevel();
		Vector3 energyBarScale=topBar.energyBar.transform.localScale;
		
		topBar.energyTweenPiece.SetActive(true);

		// Shrinks the bar's x scale to the remaining energy fraction over 0.5 seconds. Estimated
		// time lets this tween run on real time rather than scaled game time. reduceEnergyBar runs
		// when it completes.
		LeanTween.scaleX(topBar.energyBar,EnergyHandler.GetInstance().getEnergyInPercent()*topBar.energyBar.transform.localScale.x,0.5f).setOnComplete(reduceEnergyBar).setUseEstimatedTime(true);
		
		LeanTween.moveLocalX(topBar.energyTweenPiece,10,0.4f);
		
		Debug.Log("tween startedbar");



	}
	
	
	
	private void reduceEnergyBar()
	{
		Debug.Log("reduce energy bar");
		
		
		
		// Snaps the tween piece almost instantly and hides it when done. startLevelCode runs right
		// away, without waiting for this move.
		LeanTween.moveLocalX(topBar.energyTweenPiece,135,0.01f).setOnComplete(setTweenFalse);
		
		startLevelCode();
	}
	
	private void setTweenFalse()
	{
		topBar.energyTweenPiece.SetActive(false);
	}
	
	private void startLevelCode()
	{
		
		Constants.isEnergyBarTweening=false;
		Debug.Log("Energy tween : "+Constants.isEnergyBarTweening);
		topBar.energyBarUpdate(true);
		
		if(OnStorePlayPressed != null)
			OnStorePlayPressed() ;
		// Raising the event before loading lets listeners act while this scene is still active.
		Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Application.LoadLevel("LoadingScene");
	}

	void EnergyWarningDialogYesButtonCallback()
	{
		// A full energy refill costs a flat REFILL_COST_GEM (10) coins. When short, the gem shop
		// opens for that much, and the dialog closes in either case.
		if(PreferenceManager.getPlayerCoins() >= Constants.REFILL_COST_GEM)
		{
			
			EnergyHandler.Instance.fillFullEnergy();
			PreferenceManager.decrementPlayerCoins(Constants.REFILL_COST_GEM);
			topBar.updateCashAndGems();
		}
		else
		{	
			// The return scene is recorded so the flow can come back here after the gem shop.
			Constants.beforePlusScene = Constants.Current_Scene;
			topBar.showGemsDirect(Constants.REFILL_COST_GEM);
		}

		EnergyWarningDialog.SetActive(false);
	}
	
	void EnergyWarningDialogCancelButtonCallback()
	{
		EnergyWarningDialog.SetActive(false);
	}

	private void firstGunFullyUpgraded()
	{
		int gunid = 1;
		// Gun id 1 must be at both max capacity and max damage for this achievement. The unlock
		// call repeats on every check once it is reached.
		bool isFirstGunFUCap= PreferenceManager.getGunCapacity(gunid) >= STATCONSTANTS.GunMaxCapacity[gunid-1];
		bool isFirsrGunFUDam = PreferenceManager.getGunDamage(gunid) >= STATCONSTANTS.GunMaxDamage[gunid-1];

		if(isFirstGunFUCap && isFirsrGunFUDam)
		{
				PlayServicesManager.UnlockAchievement("CgkI_7Kpw8YQEAIQEQ");
		}

		
	}

	private void fullyUpgradedAllGuns()
	{

		// Stays false when STATCONSTANTS.TOTAL_GUNS is 0, because the loop then never runs.
		bool isAllFulyUpgraded = false;

		// This loop checks gun ids 1 to TOTAL_GUNS. It exits on the first gun that is not at max
		// capacity and max damage, so the flag is true only if all of them are maxed.
		for (int i = 1; i <= STATCONSTANTS.TOTAL_GUNS; i++) {

			bool isFirstGunFUCap      = PreferenceManager.getGunCapacity	(i) >= STATCONSTANTS.GunMaxCapacity	[i-1];
			bool isFirsrGunFUDam 	  = PreferenceManager.getGunDamage		(i) >= STATCONSTANTS.GunMaxDamage	[i-1];


			if(isFirstGunFUCap && isFirsrGunFUDam)
			{
				isAllFulyUpgraded = true;
			}

			else
			{
				isAllFulyUpgraded = false;
				break;
			}
		
					
		}

		if(isAllFulyUpgraded)
		{
		}


	}
}
