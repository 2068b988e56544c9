/*
 * Tracks an energy value that refills from 0 up to MAX_ENERGY, saving it through PreferenceManager
 * and saving the wall-clock time of the last save under a PlayerPrefs key. On resume, and once
 * from Awake, the seconds since that saved time are turned into energy, added to the stored value
 * and capped at the maximum. On pause or quit, both the time and the energy are saved. While
 * running, Update adds energy in proportion to real elapsed time, and isEnergyAvailable and
 * consumeEnergyForLevel test and subtract the per-level cost.
 */
using UnityEngine;
using System;

public class EnergyHandler : MonoBehaviour 
{
	#region HANDLERS
	public static EnergyHandler Instance
	{
		get;
		private set;
	}
	void Awake()
	{

		Instance = this;
		previousRealTime = Time.realtimeSinceStartup;
		// Runs the resume path once at startup, so energy earned while the app was closed is
		// credited before the first Update.
		OnApplicationPause(false);
	}

	// Returns the instance of this singleton.
	public static EnergyHandler GetInstance()
	{
		if (Instance == null) 
		{
			Instance = new EnergyHandler();
		}
		return Instance;
	}

	void OnApplicationQuit()
	{
		saveTime ();
		saveEnergy ();
	}


	void OnApplicationPause(bool flag)
	{
		if (flag)//pause
		{
			saveTime();
			saveEnergy();
		}
		else//unpause
		{
			readStartingTime();
			setStartingEnergy();
			// The time away is now counted, so a second resume does not add it again.
			saveTime();
		}
	}
	#endregion


	#region HANDLERS
	void Update () 
	{
		dtEstimated = Time.realtimeSinceStartup - previousRealTime;
		previousRealTime = Time.realtimeSinceStartup;

		// The refill rate is MAX_ENERGY per MAX_SEC_TO_REFILL_ENERGY seconds; for example, 30 s of
		// real time adds 30/3000*100 = 1 energy, which matches TIME_PER_ONE_ENERGY.
		currentEnergy = currentEnergy + ((dtEstimated) / MAX_SEC_TO_REFILL_ENERGY) * MAX_ENERGY;
		currentEnergy = currentEnergy >= MAX_ENERGY ? MAX_ENERGY : currentEnergy;

		// Seconds until the bar is full; for example, 90 energy leaves 10*30 = 300 s.
		REMAINING_TIME_IN_SECONDS = (MAX_ENERGY - currentEnergy) * TIME_PER_ONE_ENERGY;
	}
	#endregion


	#region METHODS
	private void setStartingEnergy()
	{
		float energyFromTimer;

		// Any absence of 3000 s or more refills the bar completely.
		if (prevSecElapsed >= MAX_SEC_TO_REFILL_ENERGY)
		{
			energyFromTimer = MAX_ENERGY;
		}
		else
		{
			energyFromTimer = (prevSecElapsed / MAX_SEC_TO_REFILL_ENERGY) * MAX_ENERGY; 
		}

		float tempCurrentEnergy = PreferenceManager.getEnergy() + energyFromTimer;
		tempCurrentEnergy = tempCurrentEnergy >= MAX_ENERGY ? MAX_ENERGY : tempCurrentEnergy;
		PreferenceManager.setEnergy (tempCurrentEnergy);
		currentEnergy = tempCurrentEnergy;

	}

	public void fillFullEnergy()
	{
		currentEnergy = MAX_ENERGY;
		PreferenceManager.setEnergy (currentEnergy);
	}

	public void saveEnergy()
	{
		PreferenceManager.setEnergy (currentEnergy);
	}

	public void consumeEnergyForLevel()
	{
		currentEnergy -= ENERGY_PER_LEVEL;
		PreferenceManager.setEnergy (currentEnergy);
	}

	public bool isEnergyAvailable()
	{
		return currentEnergy >= ENERGY_PER_LEVEL;
	}

	public float getEnergyInPercent()
	{
		return (currentEnergy / MAX_ENERGY);
	}
	#endregion


	#region SAVE_LOAD_METHODS

	private void readStartingTime()
	{
		currentDate = DateTime.Now;

		// With no saved key, the default is the current time, so the elapsed time comes out as
		// zero.
		long tempPreviousDate = Convert.ToInt64( PlayerPrefs.GetString("sysString", DateTime.Now.ToBinary().ToString()) ); // Converting string in date-time format	
		oldDate = DateTime.FromBinary(tempPreviousDate);
		
		TimeSpan difference = currentDate.Subtract(oldDate);
		prevSecElapsed = (float)difference.TotalSeconds;			
	}

	private void saveTime()
	{
		PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
	}


	#endregion
	
	#region MEMBERS
	static public float REMAINING_TIME_IN_SECONDS = 0;


	public const float MAX_ENERGY = 100f;

	public const float ENERGY_PER_LEVEL = 10f; 
	private float MAX_SEC_TO_REFILL_ENERGY = 3000f;
	public const float TIME_PER_ONE_ENERGY = 30f; 


	private DateTime currentDate;
	private DateTime oldDate;
	private float prevSecElapsed;


	private float dtEstimated;
	private float previousRealTime;


	private float currentEnergy;
	#endregion

}
