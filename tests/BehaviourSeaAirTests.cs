using System.Text.RegularExpressions;
using Xunit;

public class BehaviourSeaAirTests
{
	const string IntoLevel = "wait 1\ntap btnStore\ntap btnStorePlay\nwait 5\ntap btnBriefingContinue\n";

	static string Prefs() { return GameRun.Prefs("int GameTutorial 1", "int StoreTutorial 1"); }

	[Fact]
	public void PlacedSeaLifeSwimsAnimatesAndWalksToThePlayer()
	{
		string output = GameRun.Run(IntoLevel + "spawn SharkMovement -100 0 40\nspawn Zombie 8 0 8\nwait 1\nshow SharkMovement\nshow LowerJaw\n"
			+ "wait 3\nshow Zombie\nsend Zombie OnHit\nwait 0.2\nsend Zombie OnHit\nwait 0.6\nshow Zombie\n"
			+ "spawn CrocodileAnimator\nsend CrocodileAnimator PlayAnimation SWIM True\nshow CrocodileAnimator\n", Prefs());
		Assert.DoesNotContain("Exception:", output);
		// The shark dives to the surface line and swims toward the player's boat; its jaw opens.
		Assert.Contains("SharkMovement: position (-46.67, -1.5, 40)", output);
		Assert.Contains("LowerJaw: position (-46.67, -1.5, 40) rotation (0, 0, 294.7)", output);
		// The zombie walks onto the player and attacks (its own log line).
		Assert.Contains("Error:  Reached ", output);
		Assert.Contains("Zombie: position (0, 0, 0)", output);
		// Hit twice within half a second, it goes back to its attack, not to the hit.
		Assert.Matches(@"Zombie: position \(0, 0, 0\).*\n  components: .*Animation attack\d, Zombie.*\n> spawn Croc", output);
		// The crocodile plays the clip of the state asked for.
		Assert.Contains("components: Transform, Animation Swim,", output);
	}

	[Fact]
	public void PlacedSharkSwimsInSpiralsInAndJumpsAtTheBoat()
	{
		string output = GameRun.Run(IntoLevel + "spawn SharkMovement 100 0 0\nwait 1\nshow SharkMovement\nwait 1.1\nshow SharkMovement\n"
			+ "wait 6\nshow SharkMovement\nwait 3\nshow SharkMovement\nwait 18\nshow SharkMovement\n", Prefs());
		Assert.DoesNotContain("Exception:", output);
		// From a larger x than the boat it swims in at Speed; by the boat its curve dives one step a frame.
		Assert.Contains("SharkMovement: position (48.33, -1.5, 0)", output);
		Assert.Contains("SharkMovement: position (5.55, -3.17, 2.09)", output);
		// It circles in toward the boat, jumps at it, falls back and swims on; far out it keeps curving
		// (a hit run is 1 cycle in 100).
		Assert.Contains("SharkMovement: position (36.15, -1.5, 18.75)", output);
		Assert.Contains("SharkMovement: position (17.48, 1.76, 9.03)", output);
		Assert.Contains("SharkMovement: position (114.32, -1.5, 73.85)", output);
	}

	[Fact]
	public void PlacedAircraftCircleFlyPickAModelAndBomb()
	{
		string output = GameRun.Run(IntoLevel + "spawn PlaneAroundScript 0 30 40\nspawn F22Script -50 40 0\nspawn PlaneModelSeletion 0 20 60\n"
			+ "spawn DropBomb 0 40 0\nshow Bomb(Clone)\nwait 0.5\nshow Bomb(Clone)\nshow PlaneAroundScript\nshow F22Script\nshow Model1\nshow Model2\nshow Model3\nwait 3\nshow\n", Prefs());
		Assert.DoesNotContain("Exception:", output);
		// The player under the bomber lets one load fall from it; the blast kills the soldier on the field.
		Assert.Contains("Bomb(Clone): position (-0.03, 36.02,", output);
		Assert.Contains("MeshRenderer (disabled)", output);
		Assert.Contains("GA design: Level1:Enemy1", output);
		// Its bombs' blasts touching the bomber's trigger drop no second load (that load's blasts would drop more, and the run would never end).
		Assert.Contains("txtEnemyCount: 25", output);
		// 2 units from the Cube at (0, 30, 40); the F22 at its path's end; one model of three.
		Assert.Contains("PlaneAroundScript: position (1.27, 30, 38.45)", output);
		Assert.Contains("F22Script: position (-50, 40, 100)", output);
		Assert.Single(Regex.Matches(output, @"Model\d: .* active True"));
	}
}
