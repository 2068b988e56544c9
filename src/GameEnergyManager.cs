/*
 * Keeps one lazily created instance that adjusts the persisted energy store. Each changing method
 * loads Energy, changes one field and saves it back.
 */
using System;

public class GameEnergyManager 
{
	private GameEnergyManager() {}
	private static GameEnergyManager INSTANCE;
	
	public static int PER_LEVEL_ENERGY_CONSUMPTION = 10;
	public static int ENERGY_LEVEL_INCREMENT = 2;
	
	public static GameEnergyManager GetInstance() {
		
		if(INSTANCE == null) {
			INSTANCE = new GameEnergyManager();
		}
		return INSTANCE;
	}
	
	 public  void ConsumeLevelEquivalentEnergy() {
		
		Energy.Load();
		
		// Subtracts PER_LEVEL_ENERGY_CONSUMPTION with no lower bound; for example, 25 becomes 15.
		Energy.GetInstance().CurrentEnergy = Energy.GetInstance().CurrentEnergy - GameEnergyManager.PER_LEVEL_ENERGY_CONSUMPTION;
		
		Energy.Save();
	}
	
    public  void UpdateTimeStamp() {
		
		Energy.Load();
		
		Energy.GetInstance().LastTimeStampTicks = DateTime.Now.Ticks;
		
		Energy.Save();
	}
	
	public  void EnergyIncrement() {
		Energy.Load();
		
		Energy.GetInstance().CurrentEnergy  = Energy.GetInstance().CurrentEnergy + GameEnergyManager.ENERGY_LEVEL_INCREMENT;
		
		Energy.Save();
	}
	
	public  int getCurrentEnergy()
	{
		// Reads the in-memory value without calling Energy.Load first.
		return Energy.GetInstance().CurrentEnergy;
	}
}
