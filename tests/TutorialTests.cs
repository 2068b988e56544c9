using Xunit;

public class TutorialTests
{
	[Fact]
	public void FirstLevelIsTheTutorialOnceToItsEndScreen()
	{
		string prefs = GameRun.Prefs("int StoreTutorial 1");
		string output = GameRun.Run("wait 1\ntap SigIn_Btn\ntap btnStore\ntap btnStorePlay\nwait 8\ntap welcomeDialogContinue\nwait 4\n"
			+ "tap moveDialogContinue\nstick StickMove 0 1\nwait 1\nstick StickMove 0 0\nwait 4\ntap btnZoom\nwait 1.5\n"
			+ "stick StickRorate 0.01 0\nstick StickRorate 0 0\ntap BtnFire\nwait 0.3\ntap BtnFire\nwait 3\n"
			+ "tap btnAirstrike\ntap btnMines\nwait 8\ntap btnInVul\n"
			+ "stick StickRorate -0.5173 0\nwait 0.133333\nstick StickRorate 0 0\ntap BtnFire\nwait 0.3\ntap BtnFire\n"
			+ "stick StickRorate 0.8593 0\nwait 0.266667\nstick StickRorate 0 0\ntap BtnFire\nwait 0.3\ntap BtnFire\nwait 6\n"
			+ "tap paratrooperDialogContinue\ntap btnAirstrike\nwait 8\ntap tutorialCompleteDialogContinue\nwait 2\nshow\n"
			+ "tap btnNext\ntap btnStorePlay\nwait 7\nshow\n", prefs);
		// The air strike tapped during the missile dialog is locked and leaves the path as it is.
		Assert.Contains("(btnAirstrike is locked)", output);
		Assert.Contains("GA design: Tutorial:JoyStick:Arrow:Aim:LookAround:FireEnemy1:Missile:FireEnemy2:Shield:FireEnemy3:AirStrike:Trainingcomplete\n", output);
		Assert.Contains("Achievement ACHIEVEMENT_ID_PLACEHOLDER unlocked : True", output);
		Assert.Contains("txtComplete: Mission Complete", output);
		Assert.Contains("int\tGameTutorial\t1", File.ReadAllText(prefs));
		// The next level is a normal one: its briefing, no tutorial.
		Assert.Single(output.Split("Show tutorial 1").Skip(1));
		Assert.Contains("totalUnitCount: 26", output);
	}

	[Fact]
	public void TutorialMissileBurstsWithNoTargetAndTakesALoneOne()
	{
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnStorePlay\nwait 8\ntap welcomeDialogContinue\nwait 4\ntap moveDialogContinue\n"
			+ "stick StickMove 0 1\nwait 1\nstick StickMove 0 0\nwait 4\nsend PowerLaserMissile fireMissile true\ntap btnZoom\nwait 1.5\n"
			+ "show LaserMissile(Clone)\nsend PowerLaserMissile fireMissile false\nwait 1\n", GameRun.Prefs("int StoreTutorial 1"));
		// With no enemy yet the torpedo bursts where it is and goes back to the pool.
		Assert.Contains("LaserMissile(Clone): position (0, 0, 0) rotation (-0, 0, 0) active False", output);
		// Alone on the field, the first target is the missile's.
		Assert.Contains("Name:::Soldier(Clone)\nFireRoutine : fireRoutine", output);
		Assert.DoesNotContain("Exception:", output);
	}
}
