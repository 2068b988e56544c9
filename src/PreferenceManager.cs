/*
 * Keeps player progress in PlayerPrefs behind getters and setters: gun stats, shop prices,
 * support-weapon levels, cash, coins, health, power, XP, kill counters and flags. Each getter
 * passes a default to PlayerPrefs, so a key that was never written reads as that default. Upgrade
 * and increment methods read through a getter and write the sum back through a setter, so a first
 * upgrade adds to the default. Per-gun keys append the numeric gun id to a prefix, and their
 * defaults index STATCONSTANTS arrays with gunId - 1. Three upgrade methods are instance methods;
 * every other member is static.
 */
using UnityEngine;

public class PreferenceManager
{
	#region Base Value List
	public const int RATE_US_COINS = 30;
	// Keys
	private const string K_Level = "Level";

	// Delta Pistol AirGun K_Level
	private const string K_AirGunRate1 = "AirGunRate1";
	/// <summary>
	/// Each of the five rate tiers has its own key. getAirGunRateN pairs key N with
	/// BASE_AIR_GUN_RATE_N as its default.
	/// </summary>
	private const string K_AirGunRate2 = "AirGunRate2";
	private const string K_AirGunRate3 = "AirGunRate3";
	private const string K_AirGunRate4 = "AirGunRate4";
	private const string K_AirGunRate5 = "AirGunRate5";

	private const string K_AirGunCapacity1 = "AirGunCapacity1";
	private const string K_AirGunCapacity2 = "AirGunCapacity2";
	private const string K_AirGunCapacity3 = "AirGunCapacity3";
	private const string K_AirGunCapacity4 = "AirGunCapacity4";
	private const string K_AirGunCapacity5 = "AirGunCapacity5";

	private const string K_AirGunReloadTime1 = "AirGunReloadTime1";
	/// <summary>
	/// getAirGunReloadTime1 to 4 pair these keys with GunMaxReloadTime entries 0 to 3 as defaults.
	/// </summary>
	private const string K_AirGunReloadTime2 = "AirGunReloadTime2";
	private const string K_AirGunReloadTime3 = "AirGunReloadTime3";
	private const string K_AirGunReloadTime4 = "AirGunReloadTime4";
	private const string K_AirGunReloadTime5 = "AirGunReloadTime5";

	/// <summary>
	/// This is a static field, not a const, so it can be reassigned at runtime, and HasRatedUs then
	/// reads and writes whatever key it holds.
	/// </summary>
	public static string Has_Rated_Us = "Has_Rated_Us";

	// Grenade Gun K_Level
	private const string K_GrenadeGunRate = "GrenadeGunRate";
	private const string K_GrenadeGunAttack = "GrenadeGunAttack";
	private const string K_HeadShot = "HeadShot";
	private const string K_KillShots = "KillShots";
	/// <summary>
	/// The boss and tank counters only grow, one at a time, through IncBossKills and IncTankKills.
	/// </summary>
	private const string K_BOSS_KILLS = "BossKills";
	private const string K_TANK_KILLS = "TankKills";
	private const string K_DistanceShot = "DistanceShot";
	private const string K_UnTouchable = "Untouchable";

	// Add A Weapon K_Level
	private const string K_MinesLevel = "MinesLevel";
	private const string K_LaserLevel = "LaserLevel";
	private const string K_Atillary = "AtillaryLevel";
	private const string K_AirStrike = "AirStrikeLevel";
	private const string K_Invisiability = "InvisiabilityLevel";

	// Player info
	private const string K_PlayerCash = "PlayerCash";
	private const string K_PlayerCoins = "PlayerCoins";
	private const string K_PlayerHealth = "PlayerHealth";
	private const string K_PlayerPower = "PlayerPower";

	private const string K_SelectedGun = "SelectedGun";
	/// <summary>
	/// The gun id is appended to this prefix. For gun 3 the key is "GunLocked3", and a stored 1
	/// there means the gun is unlocked.
	/// </summary>
	private const string K_GunLockStatus = "GunLocked";
	private const string K_GameTutorial = "GameTutorial";
	private const string K_StoreTutorial = "StoreTutorial";
	public const string Has_LogIn = "Has_LogIn";
	public const string ADS_REMOVED = "Ads_Removed";

	// Gun Base Values in Air Gun
	public const int BASE_AIR_GUN_ATTACK_1 = 5;
	public const int BASE_AIR_GUN_ATTACK_2 = 7;
	public const int BASE_AIR_GUN_ATTACK_3 = 10;
	public const int BASE_AIR_GUN_ATTACK_4 = 14;

	/// <summary>
	/// These are the defaults for tiers 1 to 5. BASE_AIR_GUN_RATE_1 also serves as the fallback for
	/// getAirGunRate with any key.
	/// </summary>
	public const int BASE_AIR_GUN_RATE_1 = 70;
	public const int BASE_AIR_GUN_RATE_2 = 120;
	public const int BASE_AIR_GUN_RATE_3 = 200;
	public const int BASE_AIR_GUN_RATE_4 = 300;
	public const int BASE_AIR_GUN_RATE_5 = 450;

	public const int BASE_AIR_GUN_CAPACITY_5 = 130;

	public const float BASE_AIR_GUN_RELOAD_TIME_1 = 5f;
	public const float BASE_AIR_GUN_RELOAD_TIME_2 = 4.5f;
	public const float BASE_AIR_GUN_RELOAD_TIME_3 = 4f;
	public const float BASE_AIR_GUN_RELOAD_TIME_4 = 3.5f;
	public const float BASE_AIR_GUN_RELOAD_TIME_5 = 3f;


	/// <summary>
	/// Each reload upgrade subtracts this much: an unset tier-5 time goes from 3 to 2.9.
	/// </summary>
	public const float STEP_RELOAD_UPDATE = 0.1f;

	// Gun Base Values in Grenade Gun
	public const int BASE_GRENADE_GUN_ATTACK = 40;
	public const int BASE_GRENADE_GUN_RATE = 10;
	/// <summary>
	/// A fresh install starts with 10000 cash, because getPlayerCash falls back to this value.
	/// </summary>
	public const int BASE_CASH = 10000;
	public const int BASE_COINS = 10;
	public const int BASE_HEALTH = 100;
	public const int BASE_POWER = 100;

	// Values For Add A Weapon
	public const int BASE_InvisiabilityLevel = 1;
	public const int BASE_AirStrikeLevel = 1;
	public const int BASE_AtillaryLevel = 1;
	public const int BASE_MinesLevel = 1;
	public const int BASE_LaserLevel   = 1;
	public const int BASE_HeadShot = 0;
	public const int BASE_KillShot = 0;
	public const int BASE_DistanceShot = 0;
	public const int BASE_Untouchable = 0;
	public const int BASE_BOSS_KILLS = 0;
	public const int BASE_TANK_KILLS = 0;
	/// <summary>
	/// These keys back the IsEnemey1 to IsEnemey8 flags.
	/// </summary>
	public static string ENEMY_1 = "Enemy_1";
	public static string ENEMY_2 = "Enemy_2";
	public static string ENEMY_3 = "Enemy_3";
	public static string ENEMY_4 = "Enemy_4";
	public static string ENEMY_5 = "Enemy_5";
	public static string ENEMY_6 = "Enemy_6";
	public static string ENEMY_7 = "Enemy_7";
	public static string ENEMY_8 = "Enemy_8";
	/// <summary>
	/// Each of these per-gun prefixes has the gun id appended. Capacity for gun 2 is stored under
	/// "K_GunCapacity2".
	/// </summary>
	public const string K_GUNCAPACITY = "K_GunCapacity";
	public const string K_GUNDAMAGE = "K_GunAttack";
	public const string K_GUNPRICE = "K_GunPrice";
	public const string K_HEALTHPRICE = "K_HealthPrice";
	public const string K_SHIELDPRICE = "K_ShiledPrice";
	public const string K_AIRSTRIKEPRICE = "K_AirStrikePrice";
	public const string K_LASERPRICE = "K_LaserPrice";
	public const string K_VOLTPRICE = "K_VoltPrice";
	public const string K_STABILITY = "K_Stability";
	public const string K_PLAYERXP = "K_PlayerXP";
	public const string K_PLAYERXPLEVEL = "K_PlayerXPLevel";
	public static string K_OTO = "K_OneTimeOffer";
	public const string K_WEAPON_TRYOUT = "K_WeaponTryOut";
	public const string K_CURRENT_WEAPON_TRYOUT = "K_CurrentWeaponTryout";
	public const string K_ENERGY = "K_Energy";
	public const string K_SPAWNHELI = "K_HeliSpawn";
	/// <summary>
	/// getEnergy passes this int as a float default, so unset energy reads as 100f.
	/// </summary>
	public const int BASE_ENERGY = 100;
	public const string KEY_MISSIONCOUNTER = "K_MissionCounter";
	#endregion Base Value List

	public static float getEnergy()
	{
		return PlayerPrefs.GetFloat(K_ENERGY,BASE_ENERGY);
	}
	public static void setEnergy(float val)
	{
		PlayerPrefs.SetFloat(K_ENERGY,val);
	}

	public static int getSpawn()
	{
		// Unset, the heli spawn value reads as 1.
		return PlayerPrefs.GetInt(K_SPAWNHELI,1);
	}
	public static void setSpawn(int val)
	{
		PlayerPrefs.SetInt(K_SPAWNHELI,val);
	}


	/// <summary>
	/// Sets the key Level with the current level number
	/// </summary>
	/// <param name="pLevelNumber">The Level Number to be set</param>
	public static void setLevelNumber (int pLevelNumber)
	{
		PlayerPrefs.SetInt (K_Level, pLevelNumber);
	}

	/// <summary>
	/// Gets the level number which key Level is storing
	/// </summary>
	/// <returns>The level number</returns>
	public static int getLevelNumber ()
	{
		// A player who has never stored a level starts at level 1.
		return PlayerPrefs.GetInt (K_Level, 1);
	}
	/// <summary>
	/// Because this setter is private, XP can only change from outside through updatePlayerXP,
	/// which adds to the stored total: 120 plus 30 stores 150.
	/// </summary>
	private static void setPlayerXP(int XP)
	{
		PlayerPrefs.SetInt (K_PLAYERXP, XP);
	}
	public static int getPlayerXP()
	{
		return PlayerPrefs.GetInt (K_PLAYERXP, 0);
	}
	public static void updatePlayerXP(int awardedXp)
	{
		setPlayerXP (getPlayerXP () + awardedXp);
	}
	public static void incrementXpLevel()
	{
		// The XP level starts at 0 and rises one step per call, from 0 to 1 on the first call.
		// Nothing in this class derives the level from the XP total.
		PlayerPrefs.SetInt (K_PLAYERXPLEVEL, getXpLevel()+1);
	}
	public static int getXpLevel()
	{
		return PlayerPrefs.GetInt (K_PLAYERXPLEVEL, 0);
	}

	public static bool IsWeaponTryOut {
		// The flag is stored as 1 or 0, and false writes 0.
		get { return PlayerPrefs.GetInt (K_WEAPON_TRYOUT, 0) == 1;}
		set { PlayerPrefs.SetInt (K_WEAPON_TRYOUT, (value)? 1: 0);}
	}

	public static int CurrentWeaponTryout {
		// With nothing stored, the tryout weapon is the PLASMAGUN enum value, cast to int.
		get {return PlayerPrefs.GetInt (K_CURRENT_WEAPON_TRYOUT, (int)Constants.GUN_TYPES.PLASMAGUN);}
		set {PlayerPrefs.SetInt (K_CURRENT_WEAPON_TRYOUT, value);}
	}

	#region Value Storage Work
	/// <summary>
	/// Takes any key name. Each upgradeAirGunRateN writes through this method using its own tier
	/// key.
	/// </summary>
	public static void setAirGunRate (string gunRateName, int pLevel)
	{
		PlayerPrefs.SetInt (gunRateName, pLevel);
	}

	public static int getAirGunRate (string gunRateName)
	{
			// An unset key reads as BASE_AIR_GUN_RATE_1, 70, whatever key is passed.
			return PlayerPrefs.GetInt (gunRateName, BASE_AIR_GUN_RATE_1);
	}

	/// <summary>
	/// This is an instance method, so it needs a PreferenceManager object, unlike the static tier
	/// methods.
	/// </summary>
	public void upgradeAirGunRate (string gunRateName ,int pRate){
		setAirGunRate(gunRateName, getAirGunRate(gunRateName) + pRate);
	}



	public static void setAirGunRate1 (int pLevel)
	{
		PlayerPrefs.SetInt (K_AirGunRate1, pLevel);
	}

	public static int getAirGunRate1 ()
	{

			return PlayerPrefs.GetInt (K_AirGunRate1, BASE_AIR_GUN_RATE_1);

	}

	public static void upgradeAirGunRate1 (int pRate)
	{
		// Reads the current value through getAirGunRate1, so it includes the default: an unset
		// tier plus 10 stores 80.
		setAirGunRate (K_AirGunRate1, getAirGunRate1 () + pRate); 
	}

	public static void setAirGunRate2 (int pLevel)
	{
		PlayerPrefs.SetInt (K_AirGunRate2, pLevel);
	}

	public static int getAirGunRate2 ()
	{

			return PlayerPrefs.GetInt (K_AirGunRate2, BASE_AIR_GUN_RATE_2);

	}

	public static void upgradeAirGunRate2 (int pRate)
	{
		setAirGunRate (K_AirGunRate2, getAirGunRate2 () + pRate); 
	}

	public static void setAirGunRate3 (int pLevel)
	{
		PlayerPrefs.SetInt (K_AirGunRate3, pLevel);
	}

	public static int getAirGunRate3 ()
	{
			return PlayerPrefs.GetInt (K_AirGunRate3, BASE_AIR_GUN_RATE_3);

	}

	public static void upgradeAirGunRate3 (int pRate)
	{
		setAirGunRate (K_AirGunRate3, getAirGunRate3 () + pRate); 
	}

	public static void setAirGunRate4 (int pLevel)
	{
		PlayerPrefs.SetInt (K_AirGunRate4, pLevel);
	}

	public static int getAirGunRate4 ()
	{
			return PlayerPrefs.GetInt (K_AirGunRate4, BASE_AIR_GUN_RATE_4);

	}

	public static void upgradeAirGunRate4 (int pRate)
	{
		setAirGunRate (K_AirGunRate4, getAirGunRate4 () + pRate); 
	}

	public static void setAirGunRate5 (int pLevel)
	{
		PlayerPrefs.SetInt (K_AirGunRate5, pLevel);
	}

	public static int getAirGunRate5 ()
	{

			// Tier 5 defaults to 450. Its upgrade adds to that, so an unset tier plus 50 stores
			// 500.
			return PlayerPrefs.GetInt (K_AirGunRate5, BASE_AIR_GUN_RATE_5);

	}

	public static void upgradeAirGunRate5 (int pRate)
	{
		setAirGunRate (K_AirGunRate5, getAirGunRate5 () + pRate); 
	}


	public static void setGunCapacity (int gunId, int pCapacity)
	{
		// The gun id is appended to the prefix, so each gun has a separate capacity.
		PlayerPrefs.SetInt (K_GUNCAPACITY + gunId, pCapacity);
	}

	public static int getGunCapacity (int gunId)
	{
		// The default argument is evaluated on every call, even when the key exists. gunId is
		// 1-based (gun 1 reads entry 0) and must stay within 1 to GunMinCapacity.Length, or the
		// index throws.
		return PlayerPrefs.GetInt (K_GUNCAPACITY + gunId, STATCONSTANTS.GunMinCapacity [gunId - 1]);
	}

	public static void upgradeGunCapacity (int gunId, int upgradeValue)
	{
		// Adds with no upper bound, unlike upgradeGunDamage, which clamps to GunMaxDamage.
		setGunCapacity (gunId, getGunCapacity (gunId) + upgradeValue);
	}

	public static void setGunDamage (int gunId, float pDamage)
	{
		PlayerPrefs.SetFloat (K_GUNDAMAGE + gunId, pDamage);
	}

	public static float getGunDamage (int gunId)
	{
		return PlayerPrefs.GetFloat (K_GUNDAMAGE + gunId, STATCONSTANTS.GunMinDamage [gunId - 1]);
	}

	/// <summary>
	/// The increment stops at GunMaxDamage: with max 50, current 48 and pDamage 5, the stored
	/// value becomes 50.
	/// </summary>
	public static void upgradeGunDamage (int gunId,float pDamage)
	{
		// If the stored damage is already at or above the maximum, nothing is written: current 50
		// with max 50 leaves the key untouched.
		if (STATCONSTANTS.GunMaxDamage [gunId - 1] > getGunDamage (gunId)) {
			setGunDamage (gunId, Mathf.Min (getGunDamage (gunId) + pDamage, STATCONSTANTS.GunMaxDamage [gunId - 1]));
		}
	}

	public static void setShipStability (float pValue)
	{
		PlayerPrefs.SetFloat (K_STABILITY, pValue);
	}

	public static void setGunDamagePrice (int gunId, int pPrice)
	{
		// Writes the same key that getGunPrice reads, K_GUNPRICE plus the gun id.
		PlayerPrefs.SetInt (K_GUNPRICE + gunId, pPrice);
	}

	public static int getGunPrice (int gunId)
	{
		// Unset prices read as 0. The same holds for the health, volt, shield, air strike and
		// rocket prices below.
		return PlayerPrefs.GetInt (K_GUNPRICE + gunId, 0);
	}

	public static void setHealthPrice (int pPrice)
	{
		PlayerPrefs.SetInt (K_HEALTHPRICE, pPrice);
	}

	public static int getHealhPrice ()
	{
		return PlayerPrefs.GetInt (K_HEALTHPRICE, 0);
	}

	public static void setVoltPrice (int pPrice)
	{
		PlayerPrefs.SetInt (K_VOLTPRICE, pPrice);
	}

	public static int getVoltPrice ()
	{
		return PlayerPrefs.GetInt (K_VOLTPRICE, 0);
	}

	public static void setShieldPrice (int pPrice)
	{
		PlayerPrefs.SetInt (K_SHIELDPRICE, pPrice);
	}

	public static int getShieldPrice ()
	{
		return PlayerPrefs.GetInt (K_SHIELDPRICE, 0);
	}

	public static void setAirStrikePrice (int pPrice)
	{
		PlayerPrefs.SetInt (K_AIRSTRIKEPRICE, pPrice);
	}

	public static int getAirStrikePrice ()
	{
		return PlayerPrefs.GetInt (K_AIRSTRIKEPRICE, 0);
	}

	public static void setRocketPrice (int pPrice)
	{
		// The rocket price is stored under K_LASERPRICE, and getrocketPrice reads that same key.
		PlayerPrefs.SetInt (K_LASERPRICE, pPrice);
	}
	
	public static int getrocketPrice ()
	{
		return PlayerPrefs.GetInt (K_LASERPRICE, 0);
	}

	public static void setAirGunReloadTime (string GunReloadTimeName, float pGunReloadTime)
	{
		PlayerPrefs.SetFloat (GunReloadTimeName, pGunReloadTime);
	}

	public static float getAirGunReloadTime (string GunReloadTimeName)
	{
		// An unset reload time defaults to BASE_AIR_GUN_RELOAD_TIME_1, 5, for every key.
		return PlayerPrefs.GetFloat (GunReloadTimeName, BASE_AIR_GUN_RELOAD_TIME_1);
	}
	public void upgradeAirGunReloadTime (string gunReloadTimeName)
	{
		// The check runs before the subtraction, so a time of 1.05 still drops to 0.95, while a
		// time of exactly 1 stays as it is.
		if (getAirGunReloadTime (gunReloadTimeName) > 1f) {
			 setAirGunReloadTime (gunReloadTimeName, getAirGunReloadTime (gunReloadTimeName) - STEP_RELOAD_UPDATE);
		}
	}

	public static void setAirGunReloadTime1 (float pReloadTime)
	{
		PlayerPrefs.SetFloat (K_AirGunReloadTime1, pReloadTime);
	}

	public static float getAirGunReloadTime1 ()
	{
			// Tier 1 defaults to GunMaxReloadTime[0], not BASE_AIR_GUN_RELOAD_TIME_1. For an unset
			// key, this getter and getAirGunReloadTime(K_AirGunReloadTime1) can therefore return
			// different values.
			return PlayerPrefs.GetFloat (K_AirGunReloadTime1, STATCONSTANTS.GunMaxReloadTime[0]);

	}

	public static void upgradeAirGunReloadTime1 ()
	{
			// Subtracts STEP_RELOAD_UPDATE from the current tier-1 time with no lower bound,
			// writing through the key-based setter.
			setAirGunReloadTime (K_AirGunReloadTime1, getAirGunReloadTime1 () - STEP_RELOAD_UPDATE);
	}

	public static void setAirGunReloadTime2 (float pReloadTime)
	{
		PlayerPrefs.SetFloat (K_AirGunReloadTime2, pReloadTime);
	}

	public static float getAirGunReloadTime2 ()
	{
			// Tier 2 defaults to GunMaxReloadTime[1]; tiers 3 and 4 use entries 2 and 3.
			return PlayerPrefs.GetFloat (K_AirGunReloadTime2, STATCONSTANTS.GunMaxReloadTime[1]);

	}

	public static void upgradeAirGunReloadTime2 ()
	{
			setAirGunReloadTime (K_AirGunReloadTime2, getAirGunReloadTime2 () - STEP_RELOAD_UPDATE);
	}

	public static void setAirGunReloadTime3 (float pReloadTime)
	{
		PlayerPrefs.SetFloat (K_AirGunReloadTime3, pReloadTime);
	}

	public static float getAirGunReloadTime3 ()
	{

			return PlayerPrefs.GetFloat (K_AirGunReloadTime3, STATCONSTANTS.GunMaxReloadTime[2]);

	}

	public static void upgradeAirGunReloadTime3 ()
	{
			setAirGunReloadTime (K_AirGunReloadTime3, getAirGunReloadTime3 () - STEP_RELOAD_UPDATE);
	}

	public static void setAirGunReloadTime4 (float pReloadTime)
	{
		PlayerPrefs.SetFloat (K_AirGunReloadTime4, pReloadTime);
	}

	public static float getAirGunReloadTime4 ()
	{
			return PlayerPrefs.GetFloat (K_AirGunReloadTime4, STATCONSTANTS.GunMaxReloadTime[3]);

	}

	public static void upgradeAirGunReloadTime4 ()
	{
			setAirGunReloadTime (K_AirGunReloadTime4, getAirGunReloadTime4 () - STEP_RELOAD_UPDATE);
	}

	public static void setAirGunReloadTime5 (float pReloadTime)
	{
		PlayerPrefs.SetFloat (K_AirGunReloadTime5, pReloadTime);
	}

	public static float getAirGunReloadTime5 ()
	{
		// GunMaxReloadTime has no fifth entry, so tier 5 defaults to BASE_AIR_GUN_RELOAD_TIME_5, 3.
		return PlayerPrefs.GetFloat (K_AirGunReloadTime5, BASE_AIR_GUN_RELOAD_TIME_5);
	}

	public static void upgradeAirGunReloadTime5 ()
	{
			// Each call lowers tier 5 by 0.1 from its current value: an unset tier goes from 3 to
			// 2.9.
			setAirGunReloadTime (K_AirGunReloadTime5, getAirGunReloadTime5 () - STEP_RELOAD_UPDATE);
	}

	public static void setGrenadeGunRate (int pLevel)
	{
		PlayerPrefs.SetInt (K_GrenadeGunRate, pLevel);
	}
	
	public static int getGrenadeGunRate ()
	{
		// With nothing stored, the grenade rate reads as 10.
		return PlayerPrefs.GetInt (K_GrenadeGunRate, BASE_GRENADE_GUN_RATE);
	}

	public void upgradeGrenadeGunRate (int pRate){
		setAirGunRate(Constants.currentSelectedGunRate, getGrenadeGunRate() + pRate);
	}

	/// <summary>
	/// Sets value of the attack stored under the given gun key.
	/// </summary>
	/// <param name="GunName">Gun key.</param>
	/// <param name="pAirGunAttack">Attack value.</param>
	public static void setAirGunAttack (string GunName,int pAirGunAttack)
	{
		// The caller's key decides which value is written. This shares PlayerPrefs keys with every
		// other int stored here.
		PlayerPrefs.SetInt (GunName, pAirGunAttack);
	}

	public static void upgradeAirGunAttack (string GunName, int pAttack)
	{
		setAirGunAttack (GunName, getAirGunAttack (GunName) + pAttack);
	}

	/// <summary>
	/// Gets the value of the attack stored under the given gun key
	/// </summary>
	/// <returns> the value of attack for the given gun key.</returns>
	/// <param name="GunName">Gun key.</param>
	public static int getAirGunAttack (string GunName)
	{
		// Any key without a stored value reads as BASE_AIR_GUN_ATTACK_1, 5.
		return PlayerPrefs.GetInt (GunName, BASE_AIR_GUN_ATTACK_1);
	}

	/// <summary>
	/// Sets the current gun id
	/// </summary>
	/// <param name="gunId">Gun ID.</param>
	public static void setSelectedGun (int gunId)
	{
		PlayerPrefs.SetInt (K_SelectedGun, gunId);
	}

	/// <summary>
	/// Gets the current gun id
	/// </summary>
	/// <returns>The current gun id.</returns>
	public static int getSelectedGun ()
	{
		// With nothing stored, gun 1 is the selected gun.
		return PlayerPrefs.GetInt (K_SelectedGun, 1);
	}

	/// <summary>
	/// Returns whether a Given Gun id is Unlocked or not
	/// </summary>
	/// <param name="gunId">Gun id.</param>
	public static bool getIsGunUnLocked (int gunId)
	{
		// The AIRGUN id always reports unlocked, whatever setIsGunUnLocked has stored for it.
		if (gunId == (int)Constants.GUN_TYPES.AIRGUN) {
			return true;
		}

		// Every other gun stays locked until 1 is stored under its key.
		return (PlayerPrefs.GetInt (K_GunLockStatus + gunId, 0)) == 1;
	}

	/// <summary>
	/// Sets the Specified gun to Lock or Unlock
	/// </summary>
	/// <param name="gunId">Gun id.</param>
	/// <param name="flag">If set to <c>true</c> unlock the specified gunId.</param>
	public static void setIsGunUnLocked (int gunId, bool flag)
	{
		PlayerPrefs.SetInt (K_GunLockStatus + gunId, ((flag) ? 1 : 0));
	}
	#endregion Value Storage Work
	#region Add A Weapon Wspecific Storage Values

	public static void setMinesLevel (int pMinesLevel)
	{
		PlayerPrefs.SetInt (K_MinesLevel, pMinesLevel);
	}

	public static void upgradeMinesLevel (int pLevel)
	{
		// Adds to the current level, which defaults to 1: an unset level plus 1 stores 2. The
		// artillery, invisibility, air strike and laser methods below work the same way.
		setMinesLevel (getMinesLevel () + pLevel);
	}

	public static int getMinesLevel ()
	{
		return PlayerPrefs.GetInt (K_MinesLevel, BASE_MinesLevel);
	}

	public static void setAtillaryLevel (int pAtillaryLevel)
	{
		PlayerPrefs.SetInt (K_Atillary, pAtillaryLevel);
	}

	public static void upgradeAtillaryLevel (int pLevel)
	{
		setAtillaryLevel (getAtillaryLevel () + pLevel);
	}

	public static int getAtillaryLevel ()
	{
		return PlayerPrefs.GetInt (K_Atillary, BASE_AtillaryLevel);
	}

	public static void setInvisiabilityLevel (int pInvisiabilityLevel)
	{
		PlayerPrefs.SetInt (K_Invisiability, pInvisiabilityLevel);
	}

	public static void upgradeInvisiabilityLevel (int pLevel)
	{
		setInvisiabilityLevel (getInvisiabilityLevel () + pLevel);
	}

	public static int getInvisiabilityLevel ()
	{
		return PlayerPrefs.GetInt (K_Invisiability, BASE_InvisiabilityLevel);
	}

	public static void setAirStrikeLevel (int pAirStrikeLevel)
	{
		PlayerPrefs.SetInt (K_AirStrike, pAirStrikeLevel);
	}

	public static void upgradeAirStrikeLevel (int pLevel)
	{
		setAirStrikeLevel (getAirStrikeLevel () + pLevel);
	}

	public static int getAirStrikeLevel ()
	{
		return PlayerPrefs.GetInt (K_AirStrike, BASE_AirStrikeLevel);
	}

	public static void setLaserLevel (int pLaserLevel)
	{
		PlayerPrefs.SetInt (K_LaserLevel, pLaserLevel);
	}

	public static void upgradeLaserLevel (int pLevel)
	{
		setLaserLevel (getLaserLevel () + pLevel);
	}

	public static int getLaserLevel ()
	{
		return PlayerPrefs.GetInt (K_LaserLevel, BASE_LaserLevel);
	}

	#endregion  Add A Weapon Wspecific Storage Values

	#region Player Info Values

	public static void setPlayerCash (int pCash)
	{
		PlayerPrefs.SetInt (K_PlayerCash, pCash);
	}
	
	public static int getPlayerCash ()
	{
		return PlayerPrefs.GetInt (K_PlayerCash, BASE_CASH);
	}

	public static void decrementPlayerCash (int decrementBy)
	{
		// The balance is not checked, so 50 minus 80 stores -30.
		setPlayerCash (getPlayerCash () - decrementBy);
	}

	public static void incrementPlayerCash (int incrementBy)
	{
		setPlayerCash (getPlayerCash () + incrementBy);
	}
	
	public static void setPlayerCoins (int pCoins)
	{
		PlayerPrefs.SetInt (K_PlayerCoins, pCoins);
	}
	
	public static int getPlayerCoins ()
	{
		// A fresh install starts with 10 coins. decrementPlayerCoins, like the cash version, can
		// drive the value below zero.
		return PlayerPrefs.GetInt (K_PlayerCoins, BASE_COINS);
	}

	public static void decrementPlayerCoins (int decrementBy)
	{
		setPlayerCoins (getPlayerCoins () - decrementBy);
	}
	
	public static void incrementPlayerCoins (int incrementBy)
	{
		setPlayerCoins (getPlayerCoins () + incrementBy );
	}

	public static void setPlayerHealth( int pHealth )
	{
		PlayerPrefs.SetInt (K_PlayerHealth, pHealth);
	}

	public static int getPlayeHealth ()
	{
		return PlayerPrefs.GetInt (K_PlayerHealth, BASE_HEALTH);
	}

	public static void UpdatePlayerHealth (int pHealth)
	{
		// The argument is a signed delta and the result is not clamped: the default 100 plus -30
		// stores 70.
		setPlayerHealth (getPlayeHealth () + pHealth);
	}

	public static void setPlayerPower( int pPower)
	{
		PlayerPrefs.SetInt (K_PlayerPower, pPower);
	}
	
	public static int getPlayePower ()
	{
		return PlayerPrefs.GetInt (K_PlayerPower, BASE_POWER);
	}

	
	public static void UpdatePlayerPower (int pPower)
	{
		// Adds a signed delta to the stored power, which defaults to 100, with no clamping.
		setPlayerPower (getPlayePower () + pPower);
	}
	#endregion Player Info Values

	public static bool getGameTutorialShowin(){
		return (PlayerPrefs.GetInt (K_GameTutorial, 0) == 1);
	}

	public static void setGameTutorialShown(){
		// This flag only ever writes 1. No method here resets it, and the store tutorial flag is
		// the same.
		PlayerPrefs.SetInt (K_GameTutorial, 1);
	}

	public static bool getStoreTutorialShown(){
		return (PlayerPrefs.GetInt (K_StoreTutorial, 0) == 1);
	}
	
	public static void setStoreTutorialShowin(){
		PlayerPrefs.SetInt (K_StoreTutorial, 1);
	}

	public static bool IsEnemey1 {
		get { return PlayerPrefs.GetInt (ENEMY_1, 0) == 1;}
		// Assigning any value, true or false, stores 1, so once set the flag reads true.
		set { PlayerPrefs.SetInt (ENEMY_1, 1);}
	}

	public static bool IsEnemey2 {
		get { return PlayerPrefs.GetInt (ENEMY_2, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_2, 1);}
	}

	public static bool IsEnemey3 {
		get { return PlayerPrefs.GetInt (ENEMY_3, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_3, 1);}
	}

	public static bool IsEnemey4 {
		get { return PlayerPrefs.GetInt (ENEMY_4, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_4, 1);}
	}

	public static bool IsEnemey5 {
		get { return PlayerPrefs.GetInt (ENEMY_5, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_5, 1);}
	}

	public static bool IsEnemey6 {
		get { return PlayerPrefs.GetInt (ENEMY_6, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_6, 1);}
	}

	public static bool IsEnemey7 {
		get { return PlayerPrefs.GetInt (ENEMY_7, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_7, 1);}
	}

	public static bool IsEnemey8 {
		get { return PlayerPrefs.GetInt (ENEMY_8, 0) == 1;}
		set { PlayerPrefs.SetInt (ENEMY_8, 1);}
	}



	public static bool HasRatedUs {
		get {return PlayerPrefs.GetInt (Has_Rated_Us, 0) == 1;}
		// As with the enemy flags, any assignment stores 1. HasLogIn and AdsRemoved behave the
		// same way.
		set { PlayerPrefs.SetInt (Has_Rated_Us, 1);}
	}

	public static bool HasLogIn {
		get {return PlayerPrefs.GetInt (Has_LogIn, 0) == 1;}
		set { PlayerPrefs.SetInt (Has_LogIn, 1);}
	}

	public static bool AdsRemoved {
		get {return PlayerPrefs.GetInt (ADS_REMOVED, 0) == 1;}
		set { PlayerPrefs.SetInt (ADS_REMOVED, 1);}
	}

	public static void setKillShot(int pKIllShot){
		PlayerPrefs.SetInt (K_KillShots, pKIllShot);
	}

	public static void upgradeKillShots(int pKillshot){
		// Adds to the stored total, which starts at 0: 4 plus 1 stores 5.
		setKillShot (getKillShots () + pKillshot);
	}

	public static int getKillShots(){
		return PlayerPrefs.GetInt (K_KillShots, BASE_KillShot);
	}


	public static void setHeadShot(int pHeadShot){
		PlayerPrefs.SetInt (K_HeadShot, pHeadShot);
	}

	public static void upgradeHeadShots(int pHeadshot){
		setHeadShot(getHeadShots() + pHeadshot);
	}

	public static int getHeadShots(){
		return PlayerPrefs.GetInt (K_HeadShot, BASE_HeadShot);
	}

	public static int GetBossKills ()
	{
		return PlayerPrefs.GetInt (K_BOSS_KILLS, BASE_BOSS_KILLS);
	}
	public static void IncBossKills ()
	{
		// Adds exactly 1 to the stored count, which starts at 0.
		PlayerPrefs.SetInt (K_BOSS_KILLS, GetBossKills () + 1);

	}

	public static int GetTankKills ()
	{
		return PlayerPrefs.GetInt (K_TANK_KILLS, BASE_TANK_KILLS);
	}

	public static void IncTankKills ()
	{
		PlayerPrefs.SetInt (K_TANK_KILLS, GetTankKills () + 1);
		
	}

	public static void setDistanceShot(int pDistanceShot){
		PlayerPrefs.SetInt (K_DistanceShot, pDistanceShot);
	}

	public static void upgradeDistanceShots(int pDistanceshot){
		// The same read-add-write pattern as kill shots, starting from BASE_DistanceShot, 0.
		setDistanceShot(getDistanceShots() + pDistanceshot);
	}
	
	public static int getDistanceShots(){
		return PlayerPrefs.GetInt (K_DistanceShot, BASE_DistanceShot);
	}

	public static void setUntouchable(int pUntouchable){
		PlayerPrefs.SetInt (K_UnTouchable, pUntouchable);
	}

	public static void upgradeUntouchable(int pUntouchable){
		setUntouchable(getUntouchable() + pUntouchable);
	}

	
	public static int getUntouchable(){
		return PlayerPrefs.GetInt (K_UnTouchable, BASE_Untouchable);
	}

	public static int MissionTypeCounter {
		// A plain int with default 0, stored exactly as assigned.
		get {return PlayerPrefs.GetInt (KEY_MISSIONCOUNTER, 0);}
		set {PlayerPrefs.SetInt (KEY_MISSIONCOUNTER, value);}
	}

	public static bool OneTimeOfferShown {
		get {return PlayerPrefs.GetInt (K_OTO, 0) == 1;}
		// Unlike the one-way flags above, assigning false writes 0 here, so this flag can be
		// cleared.
		set {PlayerPrefs.SetInt (K_OTO, (value) ? 1 : 0);}
	}

	

}
