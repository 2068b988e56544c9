using Xunit;

public class BehaviourViewTests
{
	[Fact]
	public void PlacedViewAndControlsReactToSticksKeysAndButtons()
	{
		string prefs = GameRun.Prefs("int GameTutorial 1", "int StoreTutorial 1");
		string output = GameRun.Run("wait 1\ntap btnStore\ntap btnStorePlay\nwait 4\ntap btnBriefingContinue\n"
			+ "spawn PlayerControl 5 0 5\nstick PlayerControlStick 1 0\nwait 1\nstick PlayerControlStick 0 0\nshow PlayerControl\n"
			+ "spawn CNThrowableTouchpad\nstick CNThrowableTouchpad 0 1\nwait 1\nstick CNThrowableTouchpad 0 0\nshow CNThrowableTouchpadWalker\n"
			+ "spawn HUD\nsend HUD AimPressed\nshow FireItems\nspawn CameraMove\nkey LeftArrow\nshow CameraMove\n"
			+ "spawn GenericMovement 0 0 40\nsend GenericMovement startMovement\nwait 3\nsend GenericMovement stopMovementAndFire\nshow GenericMovement\n"
			+ "spawn SharkStoreScript\ntap btnGunUpgrade\nshow panelMain\nshow panelGunUpgrade\nspawn CashCoinCallbacks\ntap btnCashPack5\n"
			+ "spawn DebugControls\ntap btnTimeChange\nspawn ScreenshotScript\nspawn PauseScript\nshow Root\nkey Space\nwait 1\nshow Root\nshow\n", prefs);
		Assert.DoesNotContain("Exception:", output);
		// The stick strafes the aiming PlayerControl right at 5 a second; the touchpad walks its walker forward.
		Assert.Contains("PlayerControl: position (10.17, 0, 5)", output);
		Assert.Contains("CNThrowableTouchpadWalker: position (0, 0, 5)", output);
		Assert.Contains("FireItems: position (0, 0, 0) rotation (-0, 0, 0) active True", output);
		Assert.Contains("CameraMove: position (-0.33, 0, 0.33)", output);
		// GenericMovement stops 20 units from the player and hands over to its cannon, which hurts them.
		Assert.Contains("Firring************************S", output);
		Assert.Contains("GenericMovement: position (-0, 0, 19.67) rotation (-0, 180, 0)", output);
		// The store panel switcher's button hides the main panel for its own; a pack button logs its pack.
		Assert.Contains("panelMain: position (0, 0, 0) rotation (-0, 0, 0) active False", output);
		Assert.Contains("panelGunUpgrade: position (0, 0, 0) rotation (-0, 0, 0) active True", output);
		Assert.Contains("> tap btnCashPack5\nCash 5\n", output);
		Assert.Contains("txtTime: Time : 1", output);
		// Space takes a screenshot and pauses the game: the pause panel's Root slides in on unscaled time.
		Assert.Contains("Application.CaptureScreenshot(screenshot0.png)", output);
		Assert.Contains("Root: position (0, 370, 0)", output);
		Assert.Contains("Root: position (0, 0, 0)", output);
	}
}
