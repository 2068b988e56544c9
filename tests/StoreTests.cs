/*
 * Each test but the tutorial one starts from saved prefs with the store tutorial already seen,
 * drives the store panels through GameRun.Run, and checks panel texts, balances, analytics events
 * and saved values. A shortfall makes the store offer a pack that billing answers unpaid, so
 * balances change only when a price is met.
 */
using Xunit;

public class StoreTests
{
	/// <summary>A player's saved progress: lines "type key value", the store tutorial already seen.</summary>
	static string Prefs(params string[] lines) { return GameRun.Prefs(lines.Prepend("int StoreTutorial 1").ToArray()); }

	[Fact]
	public void GunsWalkBuySelectAndUpgrade()
	{
		string prefs = Prefs("int PlayerCoins 50");
		// Gun 3 is unaffordable and fails. Gun 2 is then bought and selected, and its damage
		// upgraded. Six right taps reach the last gun, whose right arrow is hidden.
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnGunPanel\ntap btnGunRight\ntap btnGunRight\ntap btnBuyGun\nwait 1\n"
			+ "tap btnGunLeft\ntap btnBuyGun\ntap btnSelect\ntap btnUpgradeGunDamage\nwait 1\nshow\n"
			+ string.Concat(Enumerable.Repeat("tap btnGunRight\n", 6)) + "show\nshow btnGunRight\n", prefs);
		// 50 gems are short of gun 3's 76: the 28-gem pack is offered, billing answers unpaid.
		Assert.Contains("GA design: Level1:Store:Gun1:Price76:Buy:AddDiamonds:Diamonds28:Fail", output);
		Assert.Contains("GA design: Level1:Buy:Gun2", output);
		// Starting from 10000 cash and 50 gems, the purchases spent 800 cash and 35 gems.
		Assert.Contains("cash: 9200, gems: 15", output);
		Assert.Contains("txtGunTitle: Howitzer", output);
		Assert.Contains("txtCurrentDamage: 12.8", output);
		Assert.Contains("txtGunDamageCost: 1120", output);
		Assert.Contains("txtGunTitle: Special Ultra Gun", output);
		Assert.Matches("btnGunRight: .* active False", output);
		// The selected gun is saved as 2.
		Assert.Contains("int\tSelectedGun\t2", File.ReadAllText(prefs));
	}

	[Fact]
	public void TenDamageUpgradesReachTheMaximum()
	{
		// Two upgrades, a close and reopen of the gun panel, then eight more, for ten upgrades in
		// all.
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnGunPanel\ntap btnUpgradeGunDamage\ntap btnUpgradeGunDamage\ntap btnBack\ntap btnGunPanel\nwait 1.5\nshow\n"
			+ string.Concat(Enumerable.Repeat("tap btnUpgradeGunDamage\n", 8)) + "show fullyUpgradedDamage\nwait 1\nshow\n", Prefs("int PlayerCash 30000"));
		// The panel shown again prints the float damage as the game does (7.8, not 7.7999997).
		Assert.Contains("txtCurrentDamage: 7.2\n  txtNextDamage: 7.8\n", output);
		Assert.Matches("fullyUpgradedDamage: .* active True", output);
		Assert.Contains("txtCurrentDamage: 12", output);
		// Going from 30000 to 1614 means the ten upgrades cost 28386 together.
		Assert.Contains("cash: 1614,", output);
	}

	[Fact]
	public void StoreClosedAndOpenedAgainChargesAnUpgradeOnce()
	{
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnBack\ntap btnLevel\ntap btnGunPanel\ntap btnUpgradeGunDamage\nshow\n", Prefs());
		// 10000 minus the 250 upgrade. Closing and reopening the store does not charge the tap
		// twice.
		Assert.Contains("cash: 9750,", output);
	}

	[Fact]
	public void ShortBuysAskedAgainBeforeTheAnswerReopenThePacksOnce()
	{
		// Gems short twice, then cash short and gems short: the one cancel runs the latest offer's handler alone.
		foreach (string taps in new[] { "tap btnGunPanel\ntap btnGunRight\ntap btnGunRight\ntap btnBuyGun\ntap btnBuyGun\n",
			"tap btnPlayerPanel\ntap btnHealthandVoltUpgrade\ntap btnVolt\ntap btnHealthandVoltUpgrade\n" })
		{
			// Both cases must show the packs exactly once and log no store failure event.
			string output = GameRun.Run("wait 1\ntap btnStore\n" + taps + "wait 1\n", Prefs("int PlayerCash 50", "int PlayerCoins 0"));
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "Packs shown"));
			Assert.DoesNotContain("GA design: Level1:Store:Fail", output);
		}
	}

	[Fact]
	public void PlayerAndSpecialUpgrades()
	{
		// The sign-in tap comes first, so the store can unlock its achievement. Then health and
		// volt are upgraded, and the air strike upgrade is tried twice.
		string output = GameRun.Run("wait 1\ntap SigIn_Btn\ntap btnStore\ntap btnPlayerPanel\ntap btnVolt\ntap btnHealthandVoltUpgrade\n"
			+ "tap btnHealth\ntap btnHealthandVoltUpgrade\ntap btnHealthandVoltUpgrade\nwait 1\nshow\n"
			+ "tap btnPlayerNext\ntap btnSpecialPrev\ntap btnPlayerNext\ntap btnAirStrike\ntap btnShieldUpgrade\ntap btnShieldUpgrade\nwait 1\nshow\n",
			Prefs("int PlayerCash 300", "int PlayerCoins 30"));
		Assert.Contains("txtCurrentHealth: 120", output);
		Assert.Contains("txtHealthUpgradeCost: 144", output);
		Assert.Contains("Achievement CgkI_7Kpw8YQEAIQCA unlocked : True", output);
		Assert.Contains("GA design: Level1:Store:SpecialPower:AirStrike:Success", output);
		// 12 gems left are short of the next air strike level's 14: the 14-gem pack is offered.
		Assert.Contains("AirStrike:Buy:AddDiamonds:Diamonds14:Fail", output);
		// 300 cash went to 80, and 30 gems went to 12 after one air strike upgrade of 18.
		Assert.Contains("cash: 80, gems: 12", output);
		Assert.Contains("txtGemCount: 12", output);
		Assert.Contains("txtSpecialUpgradeCost: 14", output);
	}

	[Fact]
	public void PlayConsumesEnergyThenLoads()
	{
		// The second play tap is ignored: one tween runs, and energy goes from 100 to 90.
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnStorePlay\ntap btnStorePlay\nshow\nwait 1\nshow\n", Prefs());
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(output, "TweenPplay"));
		Assert.Contains("Current_Scene: GAMEPLAY\ncash: 10000, gems: 10, level: 1, energy: 90", output);
		Assert.Contains("scene: env", output);
	}

	[Fact]
	public void TutorialRunsOnceOnTheFirstVisit()
	{
		// Fresh prefs, so the store tutorial runs.
		string prefs = GameRun.NewPrefs();
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnPlayerPanel\ntap welcomeDialogContinue\ntap upgradeGunDialogContinue\ntap btnGunPanel\n"
			+ "tap btnUpgradeGunDamage\ntap upgradeGunSuccessDialogContinue\ntap btnBack\ntap upgradeShieldDetailDialogContinue\n"
			+ "tap btnSpecialPanel\ntap btnShieldUpgrade\ntap upgradeShieldSuccessDialogContinue\ntap tutorialCompleteDialogContinue\nshow\n", prefs);
		// Panels outside the tutorial's current step are locked.
		Assert.Contains("(btnPlayerPanel is locked)", output);
		// The tutorial's gun upgrade took 250 cash, and its shield upgrade left 1 gem.
		Assert.Contains("cash: 9750, gems: 1", output);
		Assert.DoesNotContain("! no active", output);
		// The second visit opens the player panel normally and hides the tutorial.
		output = GameRun.Run("wait 1\ntap btnStore\ntap btnPlayerPanel\nshow StoreTutorial\n", prefs);
		Assert.Contains("GA design: Level1:Store:Player", output);
		Assert.Matches("StoreTutorial: .* active False", output);
	}

	[Fact]
	public void WeaponOfferSellsGunThreeOnceOnLevelFour()
	{
		string prefs = Prefs("int Level 4", "int PlayerCoins 100");
		// Level 4 shows the weapon offer, and it is accepted with 100 gems.
		string output = GameRun.Run("wait 1\ntap btnStore\nshow\ntap btnGunPanel\ntap btnOfferYes\nshow\n", prefs);
		Assert.Contains("txtOfferPrice: 76 Diamonds?", output);
		Assert.Contains("cash: 10000, gems: 39", output);
		Assert.Contains("txtGunTitle: Vicker M2", output);
		Assert.Contains("txtGunDamageCost: 2500", output);
		// The offer is not shown on a later visit.
		output = GameRun.Run("wait 1\ntap btnStore\nshow WeaponBuyDialog\n", prefs);
		Assert.Matches("WeaponBuyDialog: .* active False", output);
	}

	[Fact]
	public void WeaponOfferShortOfGemsOpensTheGemDialog()
	{
		// The default 10 gems are short of the offer's 76, so the gem dialog opens.
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnOfferYes\nshow\nshow CashGemPanelMain\n", Prefs("int Level 4"));
		Assert.Contains("gems: 10", output);
		Assert.Contains("txtGunPrice: 76", output);
		Assert.Matches("CashGemPanelMain: .* active True", output);
	}

	[Theory]
	[InlineData(6, true)]
	[InlineData(7, false)]
	public void TryoutEverySixthLevelSelectsTheFirstLockedGun(int level, bool shown)
	{
		string prefs = Prefs("int Level " + level, "int GunLocked2 1");
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnTryoutOkay\n", prefs);
		// When no tryout is shown, the tap prints that no active object is found, and no gun
		// selection is saved.
		Assert.Equal(shown, !output.Contains("! no active object btnTryoutOkay"));
		Assert.Equal(shown, File.ReadAllText(prefs).Contains("int\tSelectedGun\t3"));
	}
}
