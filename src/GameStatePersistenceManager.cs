/// <summary>
/// Takes the energy singleton in its static constructor; its private level-start callback spends
/// one level's energy.
/// </summary>
public class GameStatePersistenceManager
{
	private static GameEnergyManager GameEnergyManagerInstance;
	
	static GameStatePersistenceManager() 
	{
		GameEnergyManagerInstance = GameEnergyManager.GetInstance ();
	}
	
	private static void LevelStartCallbackFunction() {
		GameEnergyManagerInstance.ConsumeLevelEquivalentEnergy ();
	}
}
