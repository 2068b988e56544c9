/*
 * Holds static tuning tables for refill prices, power tiers, level bonuses, gun prices and stats,
 * and ship stability. It also holds XP helpers that turn kill counts into XP and raise the stored
 * level, with thresholds that grow with the square of the level.
 */
using UnityEngine;

public class STATCONSTANTS
{
	public const int POWER_REFILL_PRICE = 1;
	public const int HEALTH_REFILL_PRICE = 1;

	/// <summary>
	/// Caps for power and health, both 100.
	/// </summary>
	public const float MAX_POWER = 100.0f;
	public const float MAX_HEALTH = 100.0f;

	/// <summary>
	/// Power tiers sit at thirds of MAX_POWER, 33, 66 and 99.
	/// </summary>
	public const int PRIMARY_POWER = 33;
	public const int INTERMEDIATE_POWER = 66;
	public const int ADVANCED_POWER = 99;

	public const int LV_POWER_PRIMARY = 1;
	public const int LV_POWER_INTERMEDIATE = 6;
	public const int LV_POWER_ADVANCED = 12;

	public const int MINES_LV1_DAMAGE = 12;
	public const int MINES_LV2_DAMAGE = 18;
	public const int MINES_LV3_DAMAGE = 24;


	//all these are base bonus earned by completing the level

	public const int BONUS_SOLDIER_MIN = 5;
	public const int BONUS_SOLDIER_MAX = 7;

	public const int BONUS_COMANDER_MIN = 8;
	public const int BONUS_COMANDER_MAX = 12;

	public const int BONUS_MGJEEP_MIN = 13;
	public const int BONUS_MGJEEP_MAX = 16;

	public const int BONUS_ROCKETJEEP_MIN = 17;
	public const int BONUS_ROCKETJEEP_MAX = 20;

	public const int BONUS_COPTER_MIN = 21;
	public const int BONUS_COPTER_MAX = 24;

	public const int BONUS_TANK_MIN = 25;
	public const int BONUS_TANK_MAX = 28;

	public const int BONUS_PLANE_MIN = 26;
	public const int BONUS_PLANE_MAX = 29;

	public const int BONUS_LEVEL_COMPLETION = 2;
	public const int BONUS_GOOD_HEALTH = 2;

    public const int BONUS_BOSS_LEVEL = 4;

    public const int MIN_LIMIT = 500;
    public const int MAX_LIMIT = 700;
    public const float DIVIDER = 1000.0f;
    //Guns
    public const int TOTAL_GUNS = 8;
    public const int BASE_GRENADE_GUN_RATE = 10;
    public const int BASE_RELOAD_MULTIPLIER = 100;
	/// <summary>
	/// Indexed by gun, with eight entries matching TOTAL_GUNS and gunNames; the first gun costs
	/// nothing.
	/// </summary>
	public static readonly int[] gunCoinPrice = {0, 35, 76, 140, 250, 400, 650, 850};
	//setting Static upgrade Values
	public static readonly float[] GunRateUpgrade = {1.0f, 1.75f, 2.5f, 3.25f};
	public static readonly float[] GunRateBasePrice = {600, 800, 1200, 1400, 1600, 1800, 2000, 22000};
	public static readonly float[] GunRatePriceStep = {310, 420, 535, 680, 790, 900, 1010, 1120};
	public static readonly int[] GunLevelStep = {1, 2, 3, 4, 5, 6, 7, 8};
	public static readonly string[] gunNames = {"Assualt Rifle", "Howitzer", "Vicker M2", "Mini Gun", "Special Rail", "Special ShotGun", "Special Sniper", "Special Ultra Gun"};
	public static readonly string[] specialNames = {"Shield Life Time", "AirStrike Power", "Laser Damage"};
	public static readonly float[] GunMinReloadTime = {1.0f, 1.0f, 1.0f, 1.0f};
	public static readonly float[] GunMaxReloadTime = {5.0f, 5.0f, 5.0f, 5.0f};
	public static readonly float[] GunMinRateOfFire = {6f, 12f, 20f, 28f, 34f};
	public static readonly float[] GunMaxRateOfFire = {12f, 20f, 28f, 34, 32f};
	public static readonly float[] GunRateOfFireBasePrice = {600, 800, 1200, 1400};
	public static readonly float[] GunRateOfFirePriceStep = {310, 420, 535, 680};
	public static readonly float rateOfFireStep = 0.25f;

	/// <summary>
	/// Each gun's maximum damage equals the next gun's minimum: gun 0 runs 6 to 12 and gun 1 runs
	/// 12 to 20.
	/// </summary>
	public static readonly float[] GunMinDamage = {6, 12, 20, 28, 34, 42, 50, 58};
	public static readonly float[] GunMaxDamage = {12, 20, 28, 34, 42, 50, 58, 66};
	public static readonly int[] GunDamageBasePrice = {250, 800, 2500, 8500 ,11000 ,13500 ,16000 ,18500};
    public static readonly float[] GunDamagePriceStep = { 1.5F, 1.4F, 1.3F, 1.2F, 1.1F, 1.2F, 1.2F, 1.2F };
    public static readonly float damageStep = 0.25f;

	/// <summary>
	/// For every gun, the maximum capacity is twice the minimum: 30 to 60, 40 to 80, up to 50 to
	/// 100.
	/// </summary>
	public static readonly int[] GunMinCapacity = {30, 40, 45, 50,50 ,50 ,50 ,50};
	public static readonly int[] GunMaxCapacity = {60, 80, 90, 100,100 ,100 ,100 ,100};
	public static readonly float[] GunCapacityBasePrice = {600, 800, 1200, 1400};
	public static readonly float[] GunCapacityPriceStep = {310, 420, 535, 680};
	public static readonly int capacityStep = 1;

	public static readonly float TotalGunUpgrades = 10.0f;

	public static readonly float ShipBaseStability = 5.0f;
	public static readonly float ShipMinStability = 0.4f;
	public static readonly float ShipStabilityStep = 0.2f;
	public static readonly float ShipStabilityBasePrice = 500f;
	public static readonly float ShipStabilityPriceStep = 300f;

    /// <summary>
    /// simpleKills and headshots in calculateAndSaveXp are multiplied by these values.
    /// </summary>
    public static readonly int XP_PER_SIMPLEKILL = 10;
    public static readonly int XP_PER_HEADSHOT = 20;
    private static readonly int XP_MULTIPLIER = 100;

    /*
     * Gun Unlock Price
     */

    public static readonly int[] GunUnlockXp = {0, 1000, 1500, 2000};
    public static readonly int[] GunUnlockDiamonds = {0, 20, 30 ,40}; 

    public static readonly int[] baseGunRate = {20, 35, 45, 55};
    public static readonly int[] gunAttack = {6 , 10, 16 ,24,32};

    /// <summary>
    /// Each simple kill earns 10 XP and each headshot 20, so 5 kills and 2 headshots give 90 XP for
    /// updatePlayerXP.
    /// </summary>
    public static void calculateAndSaveXp(int simpleKills, int headshots)
    {
        int xpEarned= simpleKills*XP_PER_SIMPLEKILL + headshots*XP_PER_HEADSHOT;
        PreferenceManager.updatePlayerXP(xpEarned);
    }
    /// <summary>
    /// The threshold is (level + 1) squared times 100: level 0 needs 100 XP and level 2 needs 900
    /// XP.
    /// </summary>
    public static int getCurrentMaxXp()
    {
        int xpLevel = PreferenceManager.getXpLevel();
        int currentMaxXp = (xpLevel + 1) * (xpLevel + 1) * XP_MULTIPLIER;
        return currentMaxXp;
    }
    /// <summary>
    /// The same formula one level down, which reduces to level squared times 100: level 3 gives 900
    /// and level 0 gives 0.
    /// </summary>
    public static int getPrevMaxXp()
    {
        int xpLevel = PreferenceManager.getXpLevel()-1;
        int prevMaxXp = (xpLevel + 1) * (xpLevel + 1) * XP_MULTIPLIER;
        return prevMaxXp;
    }
    /// <summary>
    /// Raises the level by at most one per call, awarding one coin and submitting the stored XP as
    /// a leaderboard score. XP far past several thresholds needs repeated calls, and each call
    /// returns true while a level was gained.
    /// </summary>
    public static bool updateXpLevel()
    {
        int xpEarned = PreferenceManager.getPlayerXP();
        int maxXp = getCurrentMaxXp();
        if(xpEarned>=maxXp)
        {
            PreferenceManager.incrementXpLevel();
            PreferenceManager.incrementPlayerCoins(1);
            PlayServicesManager.SubmitScore(PreferenceManager.getPlayerXP(), "YOUR_LEADERBOARD_ID");
            return true;
        }
        else
        {
            return false;
        }
    }
}
