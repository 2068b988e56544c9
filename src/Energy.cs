/*
 * Keeps one shared energy value and a tick timestamp in a lazily created singleton, and copies
 * both to and from PlayerPrefs under two fixed keys. Load must run before the values are read, and
 * Save writes them back.
 */
using UnityEngine;
using System;

public class Energy {

	private Energy()
	{
	}
	
	private static Energy INSTANCE;
	
	public static Energy GetInstance()
	{
		if(INSTANCE == null)
		{
			INSTANCE = new Energy();
		}
		return INSTANCE;
	}

	//values to save in the preferences
	public int CurrentEnergy {get; set;}
	public long LastTimeStampTicks {get; set;}
	
	
	
	public static void Load()
	{
		if(PlayerPrefs.HasKey("Energy_CurrentEnergy"))
		{
			GetInstance().CurrentEnergy = PlayerPrefs.GetInt("Energy_CurrentEnergy"); 	
			// Ticks are stored as a string because PlayerPrefs has no 64-bit integer type.
			GetInstance().LastTimeStampTicks = long.Parse(PlayerPrefs.GetString("Energy_LastTimeStampTicks")); 	
		}
		else
		{
			GetInstance().CurrentEnergy = 100;
			GetInstance().LastTimeStampTicks = DateTime.Now.Ticks;
			PlayerPrefs.SetInt("Energy_CurrentEnergy", 100);
			PlayerPrefs.SetString("Energy_LastTimeStampTicks", DateTime.Now.Ticks.ToString());
		}
	}
	
	public static void Save()
	{
		PlayerPrefs.SetInt("Energy_CurrentEnergy", GetInstance().CurrentEnergy);
		PlayerPrefs.SetString("Energy_LastTimeStampTicks", GetInstance().LastTimeStampTicks.ToString());
	}
}
