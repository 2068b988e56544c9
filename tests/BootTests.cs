using Xunit;

public class BootTests
{
	[Fact]
	public void StartReachesTheMainMenuOfANewPlayer()
	{
		string output = GameRun.Run("wait 1\nshow\nshow GAManager\n");
		Assert.Contains("GA design: Splash", output);
		Assert.Contains("scene: Menus", output);
		Assert.Contains("Current_Scene: MENU", output);
		Assert.Contains("cash: 10000, gems: 10", output);
		// The scene's analytics object stays though GameState read the instance before its Awake.
		Assert.Matches("GAManager: .* active True", output);
	}
}
