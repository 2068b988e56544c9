using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
	// A player past the store tutorial, with these saved values too.
	static string Prefs(string lines = "") { return GameRun.Prefs("int StoreTutorial 1", lines); }

	static float[] Energies(string output)
	{
		return Regex.Matches(output, "energy: ([0-9.]+)").Select(m => float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)).ToArray();
	}

	[Fact]
	public void MainMenuSignsInShowsListsLevelSelectAndStoreAndEscapeQuits()
	{
		// Before the store tutorial has been shown, Escape on the menu does nothing.
		string fresh = GameRun.Run("wait 1\nkey Escape\nshow\nshow SigIn_Btn\n");
		Assert.Contains("> show\nscene: Menus\nCurrent_Scene: MENU", fresh);
		Assert.Contains("SigIn_Btn: position (0, 0, 0) rotation (-0, 0, 0) active True", fresh);

		string prefs = Prefs();
		string output = GameRun.Run("wait 1\ntap SigIn_Btn\nshow SigIn_Btn\ntap btnLeaderboard\ntap btnAchievements\ntap btnPlay\nshow\n"
			+ "tap btnBack\ntap btnStore\nshow\nkey Escape\nkey Escape\nwait 1\nkey Escape\nshow\n", prefs);
		Assert.Contains("Log In successfull with google play games", output);
		Assert.Contains("SigIn_Btn: position (0, 0, 0) rotation (-0, 0, 0) active False", output);
		Assert.Contains("GA design: Splash:MainMenu:LeaderBoard\nSocial: leaderboard", output);
		Assert.Contains("GA design: Splash:MainMenu:LeaderBoard:Achievements\nSocial: achievements", output);
		Assert.Contains("GA design: Splash:MainMenu:LeaderBoard:Achievements:Play", output);
		Assert.Contains("Current_Scene: LEVELSELECT", output);
		Assert.Contains("txtSelectedLevel: Level", output);
		Assert.Contains("Current_Scene: STORE", output);
		// Escape: the store closes to the level select, that goes back to a new visit of the menu, which quits.
		Assert.Contains("> key Escape\nCurrent Scene : STORE\n> key Escape\nCurrent Scene : LEVELSELECT", output);
		Assert.Contains("GA design: Splash:MainMenu:LeaderBoard:Achievements:Play:Store:MainMenu", output);
		Assert.StartsWith("> key Escape\nCurrent Scene : MENU\nAndroid: ", output.Substring(output.LastIndexOf("> key")));
		Assert.Contains("int\tHas_LogIn\t1", File.ReadAllText(prefs));
		// The next start signs the player in again.
		output = GameRun.Run("wait 1\nshow SigIn_Btn\n", prefs);
		Assert.Contains("GPGUI: Got Login Response: True", output);
		Assert.Contains("SigIn_Btn: position (0, 0, 0) rotation (-0, 0, 0) active False", output);
	}

	[Fact]
	public void TopBarShowsTheCountsAndBarsAndBackWalksBackByScene()
	{
		string output = GameRun.Run("wait 3\nshow\nshow xpBar\nshow energyBar\n"
			+ "tap btnStore\ntap btnBack\ntap btnBack\nshow\nkey Escape\nwait 1\n" // the level select was not reached from the menu: back is ignored
			+ "tap btnPlay\ntap btnLevel\ntap btnGunPanel\ntap btnUpgradeGunDamage\ntap btnBack\n"
			+ "tap btnBuyGemCoins\ntap btnGems\ntap btnBack\ntap btnBack\nwait 2\nshow\ntap btnBack\ntap btnBack\nshow\n"
			+ "tap btnPlay\ntap btnLevel\ntap btnStorePlay\ntap btnBuyGemCoins\nshow\n",
			Prefs("int\tK_PlayerXP\t250\nint\tK_PlayerXPLevel\t1\nfloat\tK_Energy\t40\nint\tPlayerCash\t500\nint\tPlayerCoins\t7\n"));
		Assert.Contains("txtCashCount: 500\n  txtGemCount: 7\n  txtLevelCount: 1", output);
		// XP 250 in level 1's band of 100 to 400, energy 40 of 100.
		Assert.Contains("xpBar: position (0, 0, 0) rotation (-0, 0, 0) active True\n  scale (0.5, 1, 1)", output);
		Assert.Contains("energyBar: position (0, 0, 0) rotation (-0, 0, 0) active True\n  scale (0.4, 1, 1)", output);
		Assert.Equal(new[] { "MENU", "LEVELSELECT", "STORE", "MENU", "GAMEPLAY" },
			Regex.Matches(output, "Current_Scene: (\\w+)").Select(m => m.Groups[1].Value));
		Assert.Contains("txtCashCount: 250", output);
		// The buy button is ignored while the energy tween runs.
		Assert.DoesNotContain("IAPStore", output.Substring(output.IndexOf("> tap btnStorePlay")));
		// A later visit of the menu counts the level up from 0 over 0.2 s, not at once.
		output = GameRun.Run("wait 5\ntap btnPlay\nkey Escape\nwait 0.1\nshow\n", Prefs("int\tK_PlayerXPLevel\t10\n"));
		Assert.Matches("txtLevelCount: [1-9]\n", output);
	}

	[Fact]
	public void EnergyIsSpentOnPlayAndRefillsWhileRunningAndForTheTimeAway()
	{
		string prefs = Prefs();
		float[] first = Energies(GameRun.Run("wait 1\nshow\ntap btnPlay\ntap btnLevel\ntap btnStorePlay\nwait 1\nshow\n", prefs));
		Assert.Equal(100, first[0]);
		Assert.InRange(first[1], 90, 90.2f);
		// The program was away for 150 s: 5 energy.
		string away = DateTime.Now.AddSeconds(-150).ToBinary().ToString();
		File.WriteAllText(prefs, Regex.Replace(File.ReadAllText(prefs), "sysString\t.*", "sysString\t" + away));
		float[] second = Energies(GameRun.Run("wait 1\nshow\nwait 30\nshow\ntap btnPlay\nkey Escape\nwait 1\nshow\n", prefs));
		Assert.InRange(second[0], 95, 95.5f);
		Assert.InRange(Math.Round(second[1] - second[0], 2), 0.99, 1.01); // the printed energies have two decimals
		// A new visit of the menu does not count the time away again.
		Assert.InRange(second[2] - second[1], 0, 0.2f);
		// The resume the engine sends at a start adds the time away (600 s: 20) only once.
		string longAway = "float\tK_Energy\t50\nstring\tsysString\t" + DateTime.Now.AddSeconds(-600).ToBinary();
		Assert.InRange(Energies(GameRun.Run("resume\nshow\n", Prefs(longAway)))[0], 70, 70.5f);
	}

	[Fact]
	public void PlayWithTooLittleEnergyWarnsAndYesRefillsForGemsOrOffersGems()
	{
		string output = GameRun.Run("wait 1\ntap btnPlay\ntap btnLevel\ntap btnStorePlay\nshow EnergyWarningDialog\nshow energyBar\ntap btnEnergyNo\n"
			+ "show EnergyWarningDialog\ntap btnStorePlay\ntap btnEnergyYes\nshow\nshow energyBar\n", Prefs("float\tK_Energy\t5\nint\tPlayerCoins\t15\n"));
		Assert.Contains("Not Enough Energy\n> show EnergyWarningDialog\nEnergyWarningDialog: position (0, 0, 0) rotation (-0, 0, 0) active True", output);
		Assert.Contains("energyBar: position (0, 0, 0) rotation (-0, 0, 0) active True\n  scale (0.05, 1, 1)", output);
		Assert.Contains("> show EnergyWarningDialog\nEnergyWarningDialog: position (0, 0, 0) rotation (-0, 0, 0) active False", output);
		Assert.Contains("gems: 5, level: 1, energy: 100\n", output);
		Assert.Contains("energyBar: position (0, 0, 0) rotation (-0, 0, 0) active True\n  components", output);

		output = GameRun.Run("wait 1\ntap btnPlay\ntap btnLevel\ntap btnStorePlay\ntap btnEnergyYes\nwait 1\nshow\nshow gemPacks\n",
			Prefs("float\tK_Energy\t5\nint\tPlayerCoins\t5\n"));
		Assert.Contains("GoogleIAB: purchaseProduct(nb00011)", output);
		Assert.Contains("GA design: Level1:Store:Diamonds14:Fail", output);
		Assert.Contains("Current_Scene: STORE_CASHGEM_BUY\ncash: 10000, gems: 5, level: 1, energy: 5", output);
		Assert.Contains("gemPacks: position (0, 0, 0) rotation (-0, 0, 0) active True", output);
	}
}
