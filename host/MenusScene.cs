// Scene "Menus": the main menu, the top bar with its cash/gem panel, the level select screen, the
// store (tagged Store) with its panels, tutorial and dialogs, the rate-us dialog and energy; and
// scene "LoadingScene", whose progress bar loads the gameplay scene. Objects are named after the
// script fields that look them up; buttons send the message a 2D Toolkit button would.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the menu, the level select screen, the top bar, then the store. The store comes after
	/// the bar because BuildStore writes the bar's panel fields and finds btnAddCash by name.
	/// </summary>
	static void BuildMenus()
	{
		Add<tk2dCamera>("tk2dCam").gameObject.AddComponent<Camera>().orthographic = true;

		// Main menu and the level select screen it opens.
		GameObject menu = Obj("MainMenu", null, null, typeof(MainMenu));
		// A one-entry position array gives the tween a single target, the origin.
		Add<AnimateTweenUsingPositionArray>("bottomBar", menu.transform).positionTarget = new[] { Vector3.zero };
		// Each of these buttons sends its named method to the menu object when tapped.
		Button("btnPlay", menu.transform, menu, "OnPlayButtonPressed");
		Button("btnStore", menu.transform, menu, "OnStoreButtonPressed");
		Button("SigIn_Btn", menu.transform, menu, "OnLoginPressed");
		Button("btnLeaderboard", menu.transform, menu, "OnLeaderBoardPressed");
		Button("btnAchievements", menu.transform, menu, "OnAchievementsPressed");
		// The level select screen is built hidden, and MainMenu gets it as LevelSelectScreen.
		GameObject levelSelect = Hidden(Obj("LevelSelect", null, null, typeof(CurrentSceneScript)));
		levelSelect.GetComponent<CurrentSceneScript>().Scene = Constants.Android_Scene.LEVELSELECT;
		Text("txtSelectedLevel", levelSelect.transform, "Level");
		// btnLevel sends the same OnStoreButtonPressed as btnStore, so choosing a level goes on to
		// the store.
		Button("btnLevel", levelSelect.transform, menu, "OnStoreButtonPressed");
		menu.GetComponent<MainMenu>().LevelSelectScreen = levelSelect;

		// The gameplay scene calls this with null for both, so menu and level select stay null
		// there.
		TopBarScript top = BuildTopBar(menu, levelSelect);

		BuildStore(top, menu);
		// Button names drop the "On": OnMayBe gives btnRateMayBe. Each button sends its method to
		// the dialog itself.
		GameObject rate = Hidden(Obj("RateUs", null, null, typeof(RateUsScript)));
		foreach (string method in new[] { "OnYes", "OnMayBe", "OnDontShow" })
			Button("btnRate" + method.Substring(2), rate.transform, rate, method);
	}

	/// <summary>The top bar (also the gameplay scene's, over its store): counts, bars, the buy and back
	/// buttons and the cash/gem panel.</summary>
	static TopBarScript BuildTopBar(GameObject menu, GameObject levelSelect)
	{
		GameObject bar = Obj("TopBar", null, null, typeof(AnimateTweenUsingPositionArray));
		bar.GetComponent<AnimateTweenUsingPositionArray>().positionTarget = new[] { Vector3.zero };
		var top = bar.AddComponent<TopBarScript>();
		top.txtCashCount = Text("txtCashCount", bar.transform);
		// Tagged Cash and Coin, as the gameplay HUD's count texts are.
		top.txtCashCount.tag = "Cash";
		top.txtGemCount = Text("txtGemCount", bar.transform);
		top.txtGemCount.tag = "Coin";
		top.txtLevelCount = Text("txtLevelCount", bar.transform);
		// Built with no receiver or message, unlike btnAddCash below, which sends
		// OnBuyGemCoinsClicked to the bar.
		top.btnBuyGemCoins = Button("btnBuyGemCoins", bar.transform);
		Button("btnAddCash", bar.transform, bar, "OnBuyGemCoinsClicked");
		// Back shows on the menu at the start (there it quits, as TopBarScript's MENU case does), so a
		// store opened from the menu has its way out.
		top.btnBack = Button("btnBack", bar.transform);
		top.energyBar = Obj("energyBar", bar.transform);
		top.xpBar = Obj("xpBar", bar.transform);
		top.energyTweenPiece = Hidden(Obj("energyTweenPiece", bar.transform));
		top.MainMenu = menu;
		top.LevelSelect = levelSelect;
		// The panel becomes a child of the bar, so each scene that builds a top bar gets its own
		// panel.
		BuildCashGemPanel(top);
		return top;
	}

	/// <summary>An object of the scene being built, active or not.</summary>
	public static GameObject FindBuilt(string name)
	{
		// Scans in Engine.Objects order and returns the first name match, inactive objects
		// included. When a name repeats, the earliest built wins.
		foreach (GameObject go in Engine.Objects()) if (go.name == name) return go;
		return null;
	}

	static void BuildCashGemPanel(TopBarScript top)
	{
		// The panel is built hidden. cashGemPanel and CashGemPanelMain both point to this one
		// object, and inAppScreen to its handler.
		GameObject panel = Hidden(Obj("CashGemPanelMain", top.transform, null, typeof(InAppScreenHandler)));
		top.cashGemPanel = panel;
		top.CashGemPanelMain = panel;
		top.inAppScreen = panel.GetComponent<InAppScreenHandler>();
		top.CashGemBuy = Obj("CashGemBuy", panel.transform);
		Button("btnGems", top.CashGemBuy.transform, panel, "OnBuyCoinClicked");
		Button("btnCash", top.CashGemBuy.transform, panel, "OnBuyCashClicked");
		Button("btnRemoveAds", top.CashGemBuy.transform, panel, "OnRemoveAds");
		top.CashGemPanelSub = Hidden(Obj("CashGemPanelSub", panel.transform));
		// The packs: btnBuyCoinsN / btnBuyCashN buy gem / cash pack N (InAppScreenHandler.OnBuyCoinsN / OnBuyCashN).
		InAppScreenHandler inApp = top.inAppScreen;
		inApp.gemPacks = Obj("gemPacks", top.CashGemPanelSub.transform);
		inApp.cashPacks = Obj("cashPacks", top.CashGemPanelSub.transform);
		// Six packs of each kind. For i = 3, btnBuyCoins3 sends OnBuyCoins3 and btnBuyCash3 sends
		// OnBuyCash3, both to the panel object.
		for (int i = 1; i <= 6; i++)
		{
			Button("btnBuyCoins" + i, inApp.gemPacks.transform, panel, "OnBuyCoins" + i);
			Button("btnBuyCash" + i, inApp.cashPacks.transform, panel, "OnBuyCash" + i);
		}
	}

	static void BuildStore(TopBarScript top, GameObject menu)
	{
		// The store starts hidden and carries the T_STORE tag.
		GameObject storeGo = Hidden(Obj("Store", null, Constants.T_STORE));
		var store = storeGo.AddComponent<NewStoreScript>();
		Transform s = storeGo.transform;
		store.topBar = top;
		top.Store = storeGo;
		// Skipped in the gameplay scene, where menu is null.
		if (menu != null) menu.GetComponent<MainMenu>().StorePrefab = storeGo;

		// Main panel: the three panel buttons and Play.
		store.panelMain = Obj("StoreMain", s);
		store.StoreMainPanel = store.panelMain.AddComponent<AnimateTweenUsingPositionArray>();
		store.StoreMainPanel.positionTarget = new[] { Vector3.zero };
		store.btnGunUpgrade = Button("btnGunPanel", store.panelMain.transform);
		store.btnShipUpgrade = Button("btnPlayerPanel", store.panelMain.transform);
		store.btnSpecialupgrade = Button("btnSpecialPanel", store.panelMain.transform);
		store.btnPlay = Button("btnStorePlay", store.panelMain.transform);
		store.btnBack = Button("btnStoreBack", s);
		// The store's back button starts off.
		store.btnBack.gameObject.SetActive(false);

		// Gun panel: eight gun models, arrows, buy, select and damage upgrade.
		store.panelGunUpgrade = Hidden(Obj("StoreGunUpgrade", s));
		Transform g = store.panelGunUpgrade.transform;
		store.GunsModelParent = Obj("GunsModelParent", g);
		// One model per entry of gunNames. Only Gun1 starts active, matching the first gun's title
		// and the left arrow starting off.
		store.GunsModelArray = new GameObject[STATCONSTANTS.gunNames.Length];
		for (int i = 0; i < store.GunsModelArray.Length; i++)
		{
			store.GunsModelArray[i] = Obj("Gun" + (i + 1), store.GunsModelParent.transform);
			store.GunsModelArray[i].SetActive(i == 0);
		}
		store.btnGunLeft = Button("btnGunLeft", g);
		store.btnGunLeft.gameObject.SetActive(false);
		store.btnGunRight = Button("btnGunRight", g);
		store.txtGunTitle = Text("txtGunTitle", g, STATCONSTANTS.gunNames[0]);
		store.lockSprite = Obj("lockSprite", g);
		store.selectedSprite = Obj("selectedSprite", g);
		store.GunBuyPanel = Obj("GunBuyPanel", g);
		store.txtGunPrice = Text("txtGunPrice", store.GunBuyPanel.transform);
		store.btnBuyGun = Button("btnBuyGun", store.GunBuyPanel.transform);
		store.GunUpgradePanel = Obj("GunUpgradePanel", g);
		store.btnUpgradeGunDamage = Button("btnUpgradeGunDamage", store.GunUpgradePanel.transform);
		store.txtGunDamageCost = Text("txtGunDamageCost", store.GunUpgradePanel.transform);
		store.txtGunUpgradeCost = store.txtGunDamageCost; // one price label: the upgrade writes the next price to it
		store.txtCurrentDamage = Text("txtCurrentDamage", store.GunUpgradePanel.transform);
		store.txtNextDamage = Text("txtNextDamage", store.GunUpgradePanel.transform);
		store.btnSelect = Button("btnSelect", g);
		store.fullyUpgradedDamage = Hidden(Obj("fullyUpgradedDamage", g));
		store.fullyUpgradedCapacity = Hidden(Obj("fullyUpgradedCapacity", g));
		// Each panel's next and prev buttons send onNext and onPrev to the store object.
		Button("btnGunNext", g, storeGo, "onNext");
		Button("btnGunPrev", g, storeGo, "onPrev");

		// Player panel: health and volt.
		store.panelShipUpgrade = Hidden(Obj("StoreShipUpgrade", s));
		Transform p = store.panelShipUpgrade.transform;
		store.txtHealthVoltTitle = Text("txtHealthVoltTitle", p, "Health Level");
		store.txtCurrentHealth = Text("txtCurrentHealth", p);
		store.txtNextHealth = Text("txtNextHealth", p);
		store.txtHealthUpgradeCost = Text("txtHealthUpgradeCost", p);
		// A sprite whose image is switched between the health and volt upgrades.
		store.VoltHealthSprite = Add<tk2dSprite>("VoltHealthSprite", p);
		Button("btnHealth", p, storeGo, "OnHealthPressed");
		Button("btnVolt", p, storeGo, "OnVoltPressed");
		store.btnHealthandVoltUpgrade = Button("btnHealthandVoltUpgrade", p);
		Button("btnPlayerNext", p, storeGo, "onNext");
		Button("btnPlayerPrev", p, storeGo, "onPrev");

		// Special panel: shield, air strike and laser levels.
		store.panelSpecialUpgrade = Hidden(Obj("StoreSpecialUpgrade", s));
		Transform sp = store.panelSpecialUpgrade.transform;
		store.txtSpecial = Text("txtSpecial", sp, "Shield level");
		store.txtCurrentSpecial = Text("txtCurrentSpecial", sp);
		store.txtNextSpecial = Text("txtNextSpecial", sp);
		store.txtSpecialUpgradeCost = Text("txtSpecialUpgradeCost", sp);
		Button("btnShield", sp, storeGo, "OnShieldPressed");
		// The button objects are kept so the store tutorial can be given them below.
		GameObject air = Button("btnAirStrike", sp, storeGo, "OnAirStrikePressed").gameObject;
		GameObject laser = Button("btnLaserBomb", sp, storeGo, "OnLaserPressed").gameObject;
		// Unlike the gun upgrade button, this one both sends a message and is stored on the store.
		store.btnShieldUpgrade = Button("btnShieldUpgrade", sp, storeGo, "onShieldUpgradePressed");
		Button("btnSpecialNext", sp, storeGo, "onNext");
		Button("btnSpecialPrev", sp, storeGo, "onPrev");

		// The top bar holds the same four panel objects the store does.
		top.StoreMain = store.panelMain;
		top.StoreGunUpgrade = store.panelGunUpgrade;
		top.StoreShipUpgrade = store.panelShipUpgrade;
		top.StoreSpecialUpgrade = store.panelSpecialUpgrade;

		// Energy warning and the one-time weapon offer.
		store.EnergyWarningDialog = Hidden(Obj("EnergyWarningDialog", s));
		Button("btnEnergyYes", store.EnergyWarningDialog.transform, storeGo, "EnergyWarningDialogYesButtonCallback");
		Button("btnEnergyNo", store.EnergyWarningDialog.transform, storeGo, "EnergyWarningDialogCancelButtonCallback");
		// Built hidden, with every offer model hidden. Its coin dialog is the top bar's cash/gem
		// panel, which BuildTopBar has already made.
		GameObject offer = Hidden(Obj("WeaponBuyDialog", s, null, typeof(BuyWeaponDialogScript)));
		var buy = offer.GetComponent<BuyWeaponDialogScript>();
		buy.btnYes = Button("btnOfferYes", offer.transform, storeGo, "onWeaponBuyYes");
		buy.btnNo = Button("btnOfferNo", offer.transform, storeGo, "onWeaponBuyNo");
		buy.priceText = Text("txtOfferPrice", offer.transform, "");
		buy.GunModels = new GameObject[STATCONSTANTS.gunNames.Length];
		for (int i = 0; i < buy.GunModels.Length; i++) buy.GunModels[i] = Hidden(Obj("OfferGun" + (i + 1), offer.transform));
		buy.coinDialog = top.cashGemPanel;
		store.weaponBuyDialogue = offer;
		// Unlike the other dialogs, the tryout dialog and the store tutorial are built active.
		GameObject tryout = Obj("WeaponTryoutDialog", s, null, typeof(WeaponTryoutScript));
		tryout.GetComponent<WeaponTryoutScript>().btnOkay = Button("btnTryoutOkay", tryout.transform);

		// The store tutorial: every store button it locks, and one dialog a step.
		GameObject tut = Obj("StoreTutorial", s, null, typeof(StoreTutorial));
		var t = tut.GetComponent<StoreTutorial>();
		store.storeTutorial = tut;
		t.btnBack = top.btnBack;
		t.btnGunLeft = store.btnGunLeft;
		t.btnGunRight = store.btnGunRight;
		t.btnShieldUpgrade = store.btnShieldUpgrade.gameObject;
		t.btnUpgradeGun = store.btnUpgradeGunDamage;
		t.btnBuyGun = store.btnBuyGun;
		t.btnSelectGun = store.btnSelect;
		t.btnPlay = store.btnPlay.gameObject;
		t.btnGunPanel = store.btnGunUpgrade;
		t.btnHeliPanel = store.btnShipUpgrade;
		t.BtnSpecialPanel = store.btnSpecialupgrade;
		t.btnAirStrike = air;
		t.btnLaserBomb = laser;
		// Found by name because the top bar keeps no field for it.
		t.btnAddCash = FindBuilt("btnAddCash");
		t.btnAddGems = top.btnBuyGemCoins.gameObject;
		t.bg = Hidden(Obj("bg", tut.transform));
		string[,] steps = {
			{ "welcomeDialog", "OnWelcomeContinuePressed" }, { "upgradeGunDialog", "OnUpgradeGunContinuePressed" },
			{ "upgradeGunDetailsDialog", null }, { "upgradeGunSuccessDialog", "OnGunUpgradeSuccessContinue" },
			{ "upgradeShieldDetailDialog", "OnUpgradeShieldContinuePressed" }, { "upgradeShieldSuccessDialog", "OnShieldUpgradeSuccessContinue" },
			{ "tutorialCompleteDialog", "OnCompleteTutorialContinue" } };
		// Each dialog is built hidden. A step with a method gets a "<name>Continue" button sending
		// it to the tutorial object, while upgradeGunDetailsDialog gets none. The dialog is then
		// stored in the StoreTutorial field of the same name, which GetField finds only if that
		// field is public.
		for (int i = 0; i < steps.GetLength(0); i++)
		{
			GameObject dialog = Hidden(Obj(steps[i, 0], tut.transform));
			if (steps[i, 1] != null) Button(steps[i, 0] + "Continue", dialog.transform, tut, steps[i, 1]);
			typeof(StoreTutorial).GetField(steps[i, 0]).SetValue(t, dialog);
		}
		// The arrows are built hidden and stored the same way, into public fields named after
		// them.
		foreach (string arrow in new[] { "upgradeGunArrow", "upgradeShieldArrow", "gunPanelArrow", "backArrow", "specialArrow" })
			typeof(StoreTutorial).GetField(arrow).SetValue(t, Hidden(Obj(arrow, tut.transform)));
	}

	/// <summary>
	/// The loading scene holds only the SwitchScreenScript object and its screen.
	/// </summary>
	static void BuildLoading() { LoadingScreen(Add<SwitchScreenScript>("SwitchScreen")); }

	/// <summary>The loading screen's progress bar, percentage, welcome text and tips.</summary>
	static void LoadingScreen(SwitchScreenScript sw)
	{
		sw.emptyProgressBar = Obj("emptyProgressBar", sw.transform);
		// The percentage starts at "0%".
		sw.LoadingText = Text("LoadingText", sw.transform, "0%");
		sw.WellComeText = Text("WellComeText", sw.transform, "Welcome");
		// The welcome text is built and then switched off.
		sw.WellComeText.gameObject.SetActive(false);
		sw.infoText = new GameObject[3];
		// Three tips, "Tip 1" to "Tip 3", each stored hidden as the GameObject of its text.
		for (int i = 0; i < 3; i++) sw.infoText[i] = Hidden(Text("infoText" + (i + 1), sw.transform, "Tip " + (i + 1)).gameObject);
	}
}
