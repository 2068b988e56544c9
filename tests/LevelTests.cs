using UnityEngine;
using Xunit;

/// <summary>
/// The gameplay scene, played from the store's Play as a player would. The player stands at the
/// origin facing +z; enemies come to 70 units away at 0, 20, -20 and 40 degrees (host/EnvScene.cs).
/// </summary>
public class LevelTests
{
	const string Start = "wait 1\ntap btnStore\nwait 1\ntap btnStorePlay\nwait 7\n";

	/// <summary>A player past the store and game tutorials, with more saved progress: "type key value".</summary>
	static string Prefs(params string[] lines) { return GameRun.Prefs(lines.Prepend("int StoreTutorial 1\nint GameTutorial 1").ToArray()); }

	/// <summary>Turns the view with the rotate stick, 5 degrees a frame.</summary>
	static string Turn(int degrees)
	{
		return "stick StickRorate " + (degrees > 0 ? "0.6" : "-0.6") + " 0\nwait " + (Math.Abs(degrees) / 5 - 1) / 30f + "\nstick StickRorate 0 0\n";
	}

	/// <summary>Two shots at each of the four spawn lines, the view back where it started.</summary>
	static string Round(string afterShots = "")
	{
		string shots = "tap BtnFire\nwait 0.3\ntap BtnFire\n" + afterShots + "wait 0.3\n";
		return shots + Turn(20) + shots + Turn(20) + shots + Turn(-60) + shots + Turn(20);
	}

	/// <summary>Closes the briefing, aims and fires rounds until the level is long over.</summary>
	static string Level(int rounds, string afterShots = "")
	{
		return "tap btnBriefingContinue\ntap btnZoom\n" + string.Concat(Enumerable.Repeat(Round(afterShots), rounds)) + "wait 8\nshow\nshow HealthBar\n";
	}

	/// <summary>The player's health from the health bar's width.</summary>
	static int Health(string barScale)
	{
		return (int)Math.Round(float.Parse(barScale, System.Globalization.CultureInfo.InvariantCulture) * 100);
	}

	[Fact]
	public void StorePlayStartsTheLevel()
	{
		string output = GameRun.Run("wait 1\ntap btnStore\nwait 1\nshow\ntap btnStorePlay\nwait 0.5\nshow\nwait 1\ntap btnBriefingContinue\n"
			+ "tap btnArtillery\nshow Player\nshow\nwait 3\nshow\nshow totalUnityScreen\nshow ArtilleryShell(Clone)\n", Prefs());
		Assert.Contains("level: 1, energy: 100\n", output);
		Assert.Matches("scene: LoadingScene\n.*\n.*energy: 90", output);
		Assert.Contains("! no active object btnBriefingContinue", output);
		Assert.Contains("Player: position (0, 0, 0)", output);
		Assert.Contains("scene: env\nCurrent_Scene: GAMEPLAY", output);
		Assert.Contains("txtLvl: Level:1\n  txtCash: 10000\n  txtCoin: 10\n  txtEnemyCount: 26\n", output);
		Assert.Contains("totalUnitCount: 26", output);
		Assert.Contains("totalUnityScreen: position (0, 0, 0) rotation (-0, 0, 0) active True\n  components: Transform, TotalUnitsScript\n", output);
		Assert.Contains("TotalSpawnAre:::0  TotalEnemiesinLevel26", output);
		// The artillery tapped before the first enemy comes in has no target: its shells burst in place.
		Assert.DoesNotContain("Exception:", output);
		Assert.Contains("ArtilleryShell(Clone): position (0, 0, 0) rotation (-0, 0, 0) active False", output);
	}

	[Fact]
	public void AimLookAndFire()
	{
		string output = GameRun.Run(Start + "tap btnBriefingContinue\ntap BtnFire\ntap btnZoom\nwait 1\nshow Main Camera\n"
			+ "tap BtnFire\nshow Soldier(Clone)\nwait 0.3\nstick StickRorate 0 0.04\nstick StickRorate 0 0\ntap BtnFire\nshow headShot\nshow\n"
			+ "tap btnPause\ntap BtnFire\ntap btnPauseNo\n" + Turn(20) + "show Player\ntap btnZoom\nwait 1\nshow Main Camera\nsend PlayerControl2 DeFire\nwait 0.6\n", Prefs());
		// Fire shows only while aiming; aiming zooms to 35 degrees.
		Assert.Contains("> tap BtnFire\n! no active object BtnFire", output);
		Assert.Contains("Camera fov 35", output);
		// A body shot (6 of the soldier's 10) shows its health bar; a head shot kills.
		Assert.Contains("Cooldier ObjectSoldier(Clone)", output);
		Assert.Contains("EnemySoldierScript, HealthScript\n", output);
		Assert.Contains("Cooldier ObjectHead", output);
		Assert.Contains("headShot: Head Shot", output);
		Assert.Contains("txtEnemyCount: 25", output);
		Assert.Contains("GA design: Level1:Enemy1", output);
		Assert.Contains("> tap btnPause\n> tap BtnFire\n! no active object BtnFire", output);
		Assert.Matches("Player: position \\(0, 0, 0\\) rotation \\([0-9.]+, 20, 0\\)", output);
		Assert.Contains("Camera fov 60", output);
		// Letting go of fire spins down only the barrels a gun has.
		Assert.DoesNotContain("Exception:", output);
	}

	[Fact]
	public void AlertedEnemiesKillThePlayer()
	{
		const string dying = "wait 25\nshow Soldier(Clone)\ntap btnZoom\nwait 1\ntap BtnFire\nwait 5\nshow HealthBar\nwait 11\nshow HealthBar\n"
			+ "show bloodEffect\nwait 10\nshow\n";
		string output = GameRun.Run(Start + "tap btnBriefingContinue\n" + dying + "tap BtnFire\ntap btnRetry\nwait 8\nshow\ntap btnBriefingContinue\n"
			+ dying + "key Escape\nwait 1\nshow\n" + "tap btnStore\ntap btnStorePlay\nwait 8\ntap btnBriefingContinue\n" + dying + "tap btnBack\nwait 1\nshow\n", Prefs());
		// Five enemies at most stand on the field, walked up to their reach points.
		Assert.Contains("TotalSpawnAre:::4", output);
		Assert.DoesNotContain("TotalSpawnAre:::5", output);
		Assert.Matches("Soldier\\(Clone\\): position \\([-0-9.]+, 0, [0-9.]+\\) rotation \\(-?0, (180|200|160|220)", output);
		// One hit alerts them all; their rays bring the player below 30 and then to 0.
		Assert.True(output.Split("ColliderObjectPlayer").Length > 80);
		Assert.Matches("HealthBar: .*\n  scale \\(0\\.[0-9]+, 1, 1\\)", output);
		Assert.Matches("bloodEffect: .* active True", output);
		Assert.Contains("Current_Scene: LEVELFAILCOMPLETE\ncash: 10000, gems: 10, level: 1", output);
		Assert.Contains("txtFailed: Mission Failed", output);
		Assert.Contains("> tap BtnFire\n! no active object BtnFire", output);
		// Retry plays the level again; Escape on the end screen goes to the menu.
		Assert.Contains("> tap btnRetry\n", output);
		Assert.Matches("> wait 8\n(.*\n)*?scene: env\nCurrent_Scene: GAMEPLAY\n(.*\n)*?  txtEnemyCount: 26", output);
		Assert.Contains("> key Escape\nCurrent Scene : LEVELFAILCOMPLETE", output);
		// So does the top bar's back.
		Assert.Contains("> tap btnBack\nBack\n", output);
		Assert.Equal(3, output.Split("scene: Menus\nCurrent_Scene: MENU").Length);
	}

	[Fact]
	public void AKilledEnemyStaysWhereItFell()
	{
		// From level 9 on, enemies far off chase the player by NavMesh; a dead one waits for its recycle where it fell.
		string output = GameRun.Run(Start + "tap btnBriefingContinue\nspawn BodyPartScript 0 0 60\nsend BodyPartScript setDamage 500\n"
			+ "show Soldier(Clone)\nwait 2\nshow Soldier(Clone)\n", Prefs("int Level 9"));
		string[] at = System.Text.RegularExpressions.Regex.Matches(output, "Soldier\\(Clone\\): position .*").Select(m => m.Value).ToArray();
		Assert.Equal(2, at.Length);
		Assert.Equal(at[0], at[1]);
	}

	[Fact]
	public void PowersAndRefills()
	{
		string output = GameRun.Run(Start + "tap btnBriefingContinue\ntap btnHealthUp\ntap btnPowerUp\ntap btnTorpedo\nwait 16\n"
			+ "tap btnZoom\ntap BtnFire\nwait 3\ntap btnInVul\nshow PowerBar\nshow HealthBar\nwait 5\nshow HealthBar\n"
			+ "tap btnAirstrike\nshow PowerBar\nwait 5\nshow\nwait 10\ntap btnMines\nwait 4\nshow\ntap btnMines\nshow PowerBar\n"
			+ "tap btnPowerUp\nshow PowerBar\nwait 6\ntap btnArtillery\nwait 5\nshow\ntap btnLayMines\nshow Mine\nwait 6\n"
			+ "tap btnHealthUp\nshow HealthBar\nshow\n", Prefs());
		// Refills at full health and power and a torpedo with no ship cost nothing.
		Assert.Contains("No Ship or submarmine to attack", output);
		Assert.Contains("txtCoin: 10\n  txtEnemyCount: 21\n", output);
		// The shield takes a third of the power and the hits of the next 6 s; the refill fills the bar.
		Assert.Matches("PowerBar: .*\n  scale \\(0.67, 1, 1\\)", output);
		string[] health = System.Text.RegularExpressions.Regex.Matches(output, "HealthBar: .*\n(  scale \\((0.[0-9]+), 1, 1\\)\n)?")
			.Select(m => m.Groups[2].Value).ToArray();
		Assert.Equal(new[] { health[0], health[0], "" }, health);
		Assert.NotEqual("", health[0]);
		// The strike's bombs kill the five enemies, the laser a sixth, the artillery the two on one line.
		Assert.Contains("FireRoutine : fireRoutine", output);
		Assert.Contains("txtEnemyCount: 20", output);
		Assert.Contains("txtEnemyCount: 18", output);
		Assert.Matches("PowerBar: .*\n  scale \\(0.01, 1, 1\\)", output);
		Assert.Contains("mTotalFires4", output);
		Assert.Contains("Mine: position", output);
		// A gem for the power refill, one for the health refill.
		Assert.Contains("txtCoin: 9\n", output);
		Assert.Contains("txtCoin: 8\n", output);
		Assert.DoesNotContain("txtCoin: 7\n", output);
	}

	[Fact]
	public void LevelEndsWithRewardsAndGoesOn()
	{
		string prefs = Prefs();
		// Two levels were completed earlier in this run, so this third one brings up rate-us.
		string output = GameRun.Run(Start + Level(40, "show killShotBullet\n") + "show BloodSplat\nshow RateUs\ntap btnRateYes\nshow RateUs\n"
			+ "tap btnRetry\ntap btnNext\nwait 1\nshow\ntap btnStorePlay\nwait 7\nshow\n", prefs, game => game.GetType("Constants").GetField("RATEUS_COUNTER").SetValue(null, 2));
		// The last enemy's kill shot flies in slow motion.
		Assert.Matches("killShotBullet: position \\([-0-9.]+, 1.6, [1-6][0-9.]+\\) .* active True", output);
		// The soldier it kills bleeds where the bullet hits.
		Assert.Matches("BloodSplat: position \\([-0-9.]+, [0-9.]+, [6-7][0-9.]+\\)", output);
		// Stage bonus: 2 a kill and 2 a health point; cash is paid, the level rises, XP 260 is a gem.
		var m = System.Text.RegularExpressions.Regex.Match(output, "cash: (\\d+), gems: 11, level: 2.*\n  txtComplete: Mission Complete\n"
			+ "  txtKillBonus: (\\d+)\n  txtStageBonus: (\\d+)\n  txtTotalCash: (\\d+)\n  txtXp: 260\n(?:  .*\n)*> show HealthBar\n.*\n  scale \\((0.\\d+), 1, 1\\)");
		Assert.True(m.Success);
		int cash = int.Parse(m.Groups[1].Value), kill = int.Parse(m.Groups[2].Value), stage = int.Parse(m.Groups[3].Value);
		Assert.Equal(26 * 2 + 2 * Health(m.Groups[5].Value), stage);
		Assert.Equal(kill + stage, int.Parse(m.Groups[4].Value));
		Assert.Equal(10000 + kill + stage, cash);
		// The top bar comes on with the end screen, after the payout; Retry belongs to a failed level.
		Assert.Contains("  txtCashCount: " + cash + "\n  txtGemCount: 11\n  txtLevelCount: 1\n", output);
		Assert.Contains("> tap btnRetry\n! no active object btnRetry", output);
		Assert.Contains("Score 260 submitted", output);
		// Rate-us: Yes opens the store page and is remembered.
		Assert.Matches("RateUs: .* active True\n.*\n> tap btnRateYes\nApplication.OpenURL\\(market://details\\?id=.*\n> show RateUs\nRateUs: .* active False", output);
		Assert.Contains("int\tHas_Rated_Us\t1", File.ReadAllText(prefs));
		// Next opens the store, whose Play starts level 2.
		Assert.Matches("scene: env\nCurrent_Scene: STORE\n.*\n  txtCashCount: " + cash + "\n", output);
		Assert.Contains("txtLvl: Level:2", output);
	}

	[Fact]
	public void BossLevelEndsWhenTheCarrierDies()
	{
		string prefs = Prefs("int Level 10", "int SelectedGun 8", "int Enemy_1 1", "int Enemy_2 1");
		string output = GameRun.Run(Start + Level(50, "tap btnTorpedo\n") + "tap btnMenu\nwait 1\nshow\n", prefs);
		// All 33 enemies spawn, each on a spawn point of its own; after the wave the carrier comes in,
		// and the torpedo goes for it and cools down.
		Assert.Contains("TotalSpawnAre:::32  TotalEnemiesinLevel33", output);
		Assert.Contains("IsBossLevelTrue", output);
		Assert.Contains("FireRoutine : torpedoRoutine", output);
		Assert.Contains("(btnTorpedo is locked)", output);
		Assert.Contains("Cooldier ObjectCarrierShip(Clone)", output);
		Assert.Contains("GA design: Level10:BossKilled", output);
		Assert.DoesNotContain("killShotBullet", output);
		// Its death ends the level once: level 11, boss stage bonus 4 a kill.
		var m = System.Text.RegularExpressions.Regex.Match(output, "level: 11.*\n  txtComplete: Mission Complete\n  txtKillBonus: \\d+\n"
			+ "  txtStageBonus: (\\d+)\n(.*\n)+?> show HealthBar\n.*\n  scale \\((0.\\d+), 1, 1\\)");
		Assert.True(m.Success);
		Assert.Equal(33 * 4 + 2 * Health(m.Groups[3].Value), int.Parse(m.Groups[1].Value));
		Assert.Contains("int\tBossKills\t1", File.ReadAllText(prefs));
		Assert.Contains("scene: Menus\nCurrent_Scene: MENU", output);
	}

	[Fact]
	public void PauseResumeAndLeave()
	{
		string output = GameRun.Run(Start + "tap btnBriefingContinue\ntap btnPause\nshow\nkey Escape\ntap BtnFire\ntap btnPauseNo\nkey Escape\n"
			+ "show pausePanel\ntap btnPauseNo\nwait 20\npause\nresume\nshow pausePanel\ntap btnPauseNo\ntap btnPause\ntap btnPauseYes\nwait 1\nshow\n", Prefs());
		// Paused, the HUD gives way to the pause panel; Escape pauses in play.
		Assert.Contains("> show\nscene: env\nCurrent_Scene: GAMEPLAY\ncash: 10000, gems: 10, level: 1, energy: 90", output);
		Assert.DoesNotContain("txtEnemyCount", output);
		Assert.Contains("! no active object BtnFire", output);
		Assert.Matches("> key Escape\nCurrent Scene : GAMEPLAY\n> show pausePanel\npausePanel: .* active True", output);
		// Sent to the background after 25 s: energy and the push reminder are saved; back, the resume ad and the pause.
		Assert.Matches("> pause\nEnergyTime[0-9.]+\n.*\nAndroid: com.velmevo.fuelPushManager.MainActivity.appExit\\([0-9]+, 86400\\)", output);
		Assert.Matches("> resume\nUpsight: sendContentRequest\\(game_resume(.*\n)*?> show pausePanel\npausePanel: .* active True", output);
		Assert.Contains("Android: com.velmevo.fuelPushManager.MainActivity.StopService()", output);
		Assert.Contains("scene: Menus\nCurrent_Scene: MENU", output);
	}

	[Fact]
	public void LevelTiersAndBossLevels()
	{
		// 26 soldiers; terrorists from level 5 (+5); commandos from level 10 (+2); squads of 5, 1 and 2.
		Assert.Equal(new[] { 26, 26, 31, 31, 33, 33 }, new[] { 1, 4, 5, 9, 10, 40 }.Select(l => new AsLevelManager(l).getTotalEnemies()));
		var ids = new AsLevelManager(10);
		Assert.Equal("00000122000001000001000001000001", string.Concat(Enumerable.Range(0, 32).Select(i => ids.generateEnemyId())));
		Assert.Equal(new[] { false, true, false, true, false }, new[] { 4, 5, 6, 10, 99 }.Select(l => new AsLevelManager(l).IsBossLevel()));
		Assert.Equal(400f, new AsLevelManager(5).getEnemyHealth((int)LMC.UnitId.BOSS));
	}

	[Fact]
	public void TutorialArtilleryTakesALoneUnseenEnemy()
	{
		// Until the game tutorial is shown, a shell takes the first enemy when it is the only one, seen or not.
		PlayerPrefs.SetInt("GameTutorial", 0);
		var enemy = new GameObject("Soldier") { tag = "enemy" };
		enemy.transform.position = new Vector3(0, 0, 50);
		var model = new GameObject("model");
		model.AddComponent<MeshRenderer>().enabled = false;
		enemy.AddComponent<HealthScript>().renderObject = model;
		var shell = new GameObject("Shell");
		shell.SetActive(false);
		var fire = shell.AddComponent<ArtilleryFire>();
		fire.speed = 28;
		fire.blast = new GameObject("Blast").AddComponent<ParticleSystem>();
		shell.SetActive(true);
		fire.onSpawn();
		fire.FireAttillery();
		for (int i = 0; i < 30; i++) Engine.Step();
		Assert.True(shell.transform.position.z > 20);
		enemy.SetActive(false);
		shell.SetActive(false);
	}

	[Fact]
	public void PooledBulletFliesExplodesAndIsReused()
	{
		var explosion = Engine.MakePrefab(new GameObject("Explosion")).AddComponent<Explosion>();
		var bullet = Engine.MakePrefab(new GameObject("Bullet")).AddComponent<Bullet>();
		bullet.explosionPrefab = explosion;
		bullet.CreatePool();
		explosion.CreatePool();
		Bullet shot = bullet.Spawn(Vector3.zero, Quaternion.identity);
		for (int i = 0; i < 290; i++) Engine.Step();
		Assert.True(shot.gameObject.activeSelf);
		Assert.Equal(96.67f, shot.transform.position.z, 1);
		for (int i = 0; i < 20; i++) Engine.Step();
		// After 10 s at 10 units a second it is back in the pool.
		Assert.False(shot.gameObject.activeSelf);
		Assert.Same(shot, bullet.Spawn(Vector3.one, Quaternion.identity));
		Assert.Equal(Vector3.one, shot.transform.position);
	}
}
