/*
 * Drives the top bar shared by the menu screens: cash, gem and level readouts, the XP and energy
 * bars, a buy-currency button, and a back button that steps through a screen state machine held in
 * Constants.Current_Scene. Enabling subscribes to InAppHandler purchase and ad-status events and
 * refreshes the counters; disabling unsubscribes. The energy bar is rescaled from EnergyHandler
 * every frame unless energyBarUpdate(false) pauses it. showGemsDirect and showCashDirect start the
 * smallest pack purchase that lifts the balance above a required amount, and register one cancel
 * handler that reopens the currency panel.
 */
using UnityEngine;
using System;

public class TopBarScript : MonoBehaviour 
{
	public tk2dUIItem btnBuyGemCoins;

	public tk2dUIItem btnBack;
	
	public GameObject cashGemPanel;

	public GameObject energyBar;

	public GameObject xpBar;

	public TextMesh txtCashCount;

	public TextMesh txtGemCount;

	public TextMesh txtLevelCount;

	public GameObject MainMenu;
	public GameObject Store;
	public GameObject LevelSelect;
	public GameObject CashGemPanelMain;
	public GameObject CashGemPanelSub;
	public GameObject CashGemBuy; 
	public GameObject levelComplete;
	public GameObject StoreMain;
	public GameObject StoreGunUpgrade;
	public GameObject StoreShipUpgrade;
	public GameObject StoreSpecialUpgrade; 


	bool isCash = false;
	bool isGem = false;
	// The cancel handler of the latest gem or cash offer; it replaces the one before it.
	Action offerCanceled;

	public static event Action onBackPressed;

	public InAppScreenHandler inAppScreen;

	public GameObject energyTweenPiece;

	bool isEnergyBarUpdating = true;

	#region UNITY_METHODS
	
	void Awake()
	{
	}

	void OnEnable()
	{
		gameObject.GetComponent<AnimateTweenUsingPositionArray>().MoveToPostion(0, false, 0);

		btnBuyGemCoins.OnClick += OnBuyGemCoinsClicked;
		InAppHandler.CashPurchased += OnCashGemsBought;
		InAppHandler.AdStatusRecieved += AdStatus;
		
		updateCashAndGems ();
		updateXp ();
		int currentLevel = PreferenceManager.getXpLevel();
		// The level text counts up from 0, and the final level is also written straight into the
		// text.
		Methods.AnimateTextRealTime (this, txtLevelCount, 0, currentLevel, 0.2f);
		txtLevelCount.text = currentLevel.ToString ();

		btnBack.OnClick += OnBackClicked;
	}

	void Update()
	{
		if(isEnergyBarUpdating)
		{
			UpdateEnergy();
		}

		

	}


	void OnDisable()
	{
		btnBuyGemCoins.OnClick -= OnBuyGemCoinsClicked;
		InAppHandler.CashPurchased -= OnCashGemsBought;
		InAppHandler.AdStatusRecieved -= AdStatus;

		btnBack.OnClick -= OnBackClicked;

	}

	void OnDestroy()
	{
		// The cancel handler stays subscribed across disable, so it is removed here or when a
		// newer offer replaces it.
		InAppHandler.InAppCanceled -= offerCanceled;
	}


	private void OnCashGemsBought(int c)
	{
		print ("Coins bought" + c.ToString ());
		updateCashAndGems ();
	}

	private void AdStatus(bool status)
	{
		print ("Ad Status = " + status.ToString ());
		// A true status marks ads as removed and hides the banner; false changes nothing.
		if (status)
		{
			PreferenceManager.AdsRemoved =true;
			AdManager.HideAdmobBanner();
		}
	}

	#endregion

	#region EVENT_HANDLERS
	
	public void OnBuyGemCoinsClicked()
	{		
		// Ignored while a weapon is showing, while the energy bar tweens, or while the currency
		// panel already has its sub panel or buy view open.
		if(Constants.isWeaponShowing)
			return;
		if(Constants.isEnergyBarTweening)
			return;
		if(CashGemPanelMain.activeSelf && (CashGemPanelSub.activeSelf || CashGemBuy.activeSelf))
			return;


		// Keeps the screen to return to; leaving the currency panel through back restores
		// Current_Scene from beforePlusScene.
		Constants.beforePlusScene = Constants.Current_Scene; 
		Constants.Current_Scene = Constants.Android_Scene.STORE_CASHGEM_PANEL;
		btnBack.gameObject.SetActive(true);

		SingeltonBase<GAManager>.Instance.LogDesignEvent ("IAPStore");

		Debug.Log (Constants.Current_Scene);

		cashGemPanel.SetActive (true);
	}

	public void showGemsDirect(int gems)
	{
		showGemsOffer (gems);
	}

	public void showCashDirect(int cash)
	{
		CashOffer (cash);
	}

	private void showGemsOffer(int Reqgems)
	{
		int currentgems = PreferenceManager.getPlayerCoins();
		// Example: with 100 gems held and 120 needed, 114 is not above 120 but 128 is, so the
		// 28-gem pack is bought. The test is strict, so an exact match moves on to the next pack.
		// If even 890 falls short, nothing is bought, yet the cancel handler is still registered.
		if(currentgems+14>Reqgems)
		{	
			InAppHandler.Purchase_Coins6();
			Constants.EventStringStore +="Diamonds"+14.ToString()+":";
		}
		else if(currentgems + 28 > Reqgems)
		{
			InAppHandler.Purchase_Coins1();
			Constants.EventStringStore +="Diamonds"+28.ToString()+":";
		}
		else if(currentgems + 75 > Reqgems)
		{
			InAppHandler.Purchase_Coins2();
			Constants.EventStringStore +="Diamonds"+75.ToString()+":";
		}
		else if(currentgems + 175 > Reqgems)
		{
			InAppHandler.Purchase_Coins3();
			Constants.EventStringStore +="Diamonds"+175.ToString()+":";
		}
		else if(currentgems + 395 > Reqgems)
		{
			InAppHandler.Purchase_Coins4();
			Constants.EventStringStore +="Diamonds"+395.ToString()+":";
		}
		else if(currentgems + 890 > Reqgems)
		{
			InAppHandler.Purchase_Coins5();
			Constants.EventStringStore +="Diamonds"+890.ToString()+":";
		}

		// The previous offer's handler is removed before the field is replaced, so this bar has
		// only one cancel handler subscribed at a time.
		InAppHandler.InAppCanceled -= offerCanceled;
		// On cancel, the back button and currency panel reappear, the failure is logged with the
		// accumulated EventStringStore, and that string is reset to a level-and-store prefix.
		offerCanceled = delegate {
			btnBack.gameObject.SetActive(true);
			cashGemPanel.SetActive (true);
			inAppScreen.OnBuyCoinClicked ();
			SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.EventStringStore + "Fail");
			Constants.EventStringStore = "Level"+ PreferenceManager.getLevelNumber().ToString()+":"+"Store"+":";
		};
		InAppHandler.InAppCanceled += offerCanceled;
	}

	private void CashOffer(int ReqCash)
	{
		int currentCash = PreferenceManager.getPlayerCash();
		// Uses the same strict smallest-pack choice with cash; for example, with 5000 held and
		// 30000 needed, 25000 is not above 30000 but 45000 is, so the 40000 pack is chosen.
		if(currentCash + 20000 > ReqCash)
		{
			InAppHandler.Purchase_Cash6();
			Constants.EventStringStore +="Cash"+(20000).ToString()+":";
		}
		else if(currentCash + 40000 > ReqCash)
		{
			InAppHandler.Purchase_Cash1();
			Constants.EventStringStore +="Cash"+(40000).ToString()+":";
		}
		else if(currentCash + 120000 > ReqCash)
		{
			InAppHandler.Purchase_Cash2();
			Constants.EventStringStore +="Cash"+(120000).ToString()+":";
		}
		else if(currentCash + 280000 > ReqCash)
		{
			InAppHandler.Purchase_Cash3();
			Constants.EventStringStore +="Cash"+(280000).ToString()+":";
		}
		else if(currentCash + 632000 > ReqCash)
		{
			InAppHandler.Purchase_Cash4();
			Constants.EventStringStore +="Cash"+ (632000).ToString()+":";
		}
		else if(currentCash + 1264000 > ReqCash)
		{
			InAppHandler.Purchase_Cash5();
			Constants.EventStringStore +="Cash"+(1264000).ToString()+":";
		}

		InAppHandler.InAppCanceled -= offerCanceled;
		offerCanceled = delegate {
			btnBack.gameObject.SetActive(true);
			cashGemPanel.SetActive (true);
			inAppScreen.OnBuyCashClicked ();
			SingeltonBase<GAManager>.Instance.LogDesignEvent (Constants.EventStringStore + "Fail");
			Constants.EventStringStore = "Level"+ PreferenceManager.getLevelNumber().ToString()+":"+"Store"+":";
		};
		InAppHandler.InAppCanceled += offerCanceled;
	}

	private void OnBackClicked()
	{
		if(Constants.isWeaponShowing)
			return;
		if(Constants.isEnergyBarTweening)
			return;
		// On level select, back does nothing unless the screen was reached from the menu.
		if(	Constants.Current_Scene == Constants.Android_Scene.LEVELSELECT && !Constants.LevelSwitchFromMenu)
		   return;


		

		
		Debug.Log ("Back");
		switch (Constants.Current_Scene) 
		{
		case Constants.Android_Scene.MENU:

			// Back from the main menu quits the application.
			Application.Quit();
			break;

		case Constants.Android_Scene.STORE_CASHGEM_PANEL:
			Debug.Log ("Cash GemPanel");
			// A null MainMenu skips the menu restore, but the panel is still closed and the
			// earlier screen restored.
			if(MainMenu!=null)
			{
				MainMenu.gameObject.SetActive(true);
				Debug.Log ("PrevScne"+Constants.prevScene);
				// A prevScene still at its default, SPLASH, is handled the same as MENU here.
				if(Constants.prevScene == Constants.Android_Scene.MENU ||Constants.prevScene == Constants.Android_Scene.SPLASH)
					btnBack.gameObject.SetActive (false);
			}
					
			CashGemPanelMain.gameObject.SetActive(false);
			Constants.Current_Scene = Constants.beforePlusScene;
			break;
			
		case Constants.Android_Scene.STORE_CASHGEM_BUY:

			CashGemPanelSub.gameObject.SetActive(false);
			CashGemBuy.SetActive(true);
			Constants.Current_Scene = Constants.Android_Scene.STORE_CASHGEM_PANEL;
			// If the currency panel is no longer open, the state falls back to prevScene rather
			// than staying on the panel.
			if(!CashGemPanelMain.activeSelf) Constants.Current_Scene = Constants.prevScene;
			Debug.Log ("2");
			break;

		case Constants.Android_Scene.STORE:

			Store.gameObject.SetActive(false);
			// Coming from a level complete, the back button is hidden on the way back to level
			// select.
			if(Constants.fromLevelComplete)
			{
				btnBack.gameObject.SetActive(false); 
			}
			LevelSelect.gameObject.SetActive(true);
				
			Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;

			Debug.Log ("3");
			break;

		case Constants.Android_Scene.LEVELSELECT:

			LevelSelect.gameObject.SetActive(false);
			this.MainMenu.gameObject.SetActive(true);
			Constants.Current_Scene = Constants.Android_Scene.MENU;
			btnBack.gameObject.SetActive(false);
			break;

		case Constants.Android_Scene.LEVELFAILCOMPLETE:
			Constants.Current_Scene = Constants.Android_Scene.MENU;
			// Reloads the Menus scene instead of switching panels.
			Application.LoadLevel("Menus");
			break;

		case Constants.Android_Scene.STORE_GUNUPGRADE:
			Constants.Current_Scene= Constants.Android_Scene.STORE;
			StoreGunUpgrade.gameObject.SetActive(false);
			StoreMain.gameObject.SetActive(true);
			Debug.Log ("4");
			// onBackPressed fires only while the store tutorial is not yet marked shown, and only
			// when it has subscribers.
			if(!PreferenceManager.getStoreTutorialShown() && onBackPressed != null)
				onBackPressed();
			break;

		case Constants.Android_Scene.STORE_SHIPUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE;
			StoreShipUpgrade.gameObject.SetActive(false);
			StoreMain.gameObject.SetActive(true);
			StoreSpecialUpgrade.gameObject.SetActive(false);
			Debug.Log("5");
			break;

		case Constants.Android_Scene.STORE_SPECIALUPGRADE:
			Constants.Current_Scene = Constants.Android_Scene.STORE;
			StoreSpecialUpgrade.SetActive(false);
			StoreMain.SetActive(true);
			Debug.Log ("6");
			break;

		default:
			break;
		}
	}
	#endregion

	#region METHODS

	//call this function after purchase of cash or gems
	public void updateCashAndGems()
	{
		// Counters animate from the number shown now to the stored value, and then the text is set
		// directly; Convert.ToInt32 needs that text to be a plain integer.
		Methods.AnimateText (this, txtCashCount, System.Convert.ToInt32(txtCashCount.text), PreferenceManager.getPlayerCash (), 1.0f);
		Methods.AnimateText (this, txtGemCount, System.Convert.ToInt32(txtGemCount.text), PreferenceManager.getPlayerCoins (), 1.0f);

		txtCashCount.text = PreferenceManager.getPlayerCash().ToString();
		txtGemCount.text = PreferenceManager.getPlayerCoins().ToString ();
	}

	public void updateBars()
	{
		updateXp ();
	}
	#endregion


	#region XPHandler 

	//Special Updates for Energy
	private void UpdateEnergy()
	{
		// The energy fraction becomes the bar's x scale; for example, 45 energy gives 0.45.
		energyBar.transform.localScale = new Vector3(EnergyHandler.GetInstance().getEnergyInPercent(),1.0f,1.0f);
	}

	public void energyBarUpdate(bool flag)
	{
		isEnergyBarUpdating = flag;
	}
	
	private void updateXp()
	{
		// Example: with a previous threshold of 1000, a next threshold of 1500 and 1200 XP, the
		// bar width is 200/500 = 0.4.
		int xpInLevel = PreferenceManager.getPlayerXP() - STATCONSTANTS.getPrevMaxXp ();
		int levelXpWidth = STATCONSTANTS.getCurrentMaxXp () - STATCONSTANTS.getPrevMaxXp ();

		Debug.Log ("PreferenceManager.getPlayerXP()" + PreferenceManager.getPlayerXP());
		Debug.Log ("STATCONSTANTS.getPrevMaxXp()" + STATCONSTANTS.getPrevMaxXp());

		float xpInPercentage = 0;
		
		
		// Without this check, zero progress would still divide by levelXpWidth, so the bar is left at
		// 0.
		if(xpInLevel !=0)
		{
			xpInPercentage = (float)xpInLevel / levelXpWidth;
		}
		
		Vector3 tempScale = xpBar.transform.localScale; 
		

		// Only x is replaced, so the bar keeps its y and z scale.
		xpBar.transform.localScale = new Vector3(xpInPercentage,tempScale.y,tempScale.z);

	}
	#endregion

}
