using UnityEngine;

/// <summary>
/// Enemy make-up of one level, read from LMC's tiers. Each tier brings one enemy kind from its
/// BASE_LEVEL on (the first tier from level 1): soldiers, then terrorists from level 5, commandos
/// from level 10 and the vehicles from level 15. The wave spawner spawns only the first three
/// kinds, so only they make up the level's total; the vehicle tier gives only their health.
/// </summary>
public class AsLevelManager
{
	// Tiers 1 to 3 are the wave's tiers, indexed from 0.
	private static readonly int[] TIER_UNIT_IDS = {(int)LMC.UnitId.SOLDIER, (int)LMC.UnitId.TERRORIST, (int)LMC.UnitId.COMMANDO};
	private static readonly int[] TIER_BASE_LEVELS = {0, LMC.BASE_LEVEL_ENEMY_T2, LMC.BASE_LEVEL_ENEMY_T3};
	private static readonly int[] TIER_UNITS = {LMC.BASE_ENEMY_UNITS_T1, LMC.BASE_ENEMY_UNITS_T2, LMC.BASE_ENEMY_UNITS_T3};
	private static readonly int[] TIER_SQUAD_SIZES = {LMC.SQUAD_BASE_SIZE_T1, LMC.SQUAD_BASE_SIZE_T2, LMC.SQUAD_BASE_SIZE_T3};

	private int mLevel;
	private int mTotalEnemies;
	private int[] mUnitsLeft;
	private int mSquadTier = -1;
	private int mSquadLeft;

	public AsLevelManager() : this(PreferenceManager.getLevelNumber())
	{
	}

	public AsLevelManager(int level)
	{
		mLevel = level;
		mUnitsLeft = new int[TIER_UNITS.Length];
		for (int i = 0; i < TIER_UNITS.Length; i++)
		{
			// A tier whose base level is not reached yet adds no units.
			if (mLevel >= TIER_BASE_LEVELS[i])
			{
				mUnitsLeft[i] = TIER_UNITS[i];
				mTotalEnemies += TIER_UNITS[i];
			}
		}
		Debug.Log("Level " + mLevel + " enemies : " + mTotalEnemies);
	}

	/// <summary>
	/// Level 1 to 4 gives 26, level 5 to 9 gives 26 + 5 = 31, level 10 and later 31 + 2 = 33.
	/// </summary>
	public int getTotalEnemies()
	{
		return mTotalEnemies;
	}

	/// <summary>
	/// Enemies come in squads that go round the tiers in order: 5 soldiers, 1 terrorist, 2
	/// commandos, then 5 soldiers again. A tier whose units are all handed out is passed over,
	/// and once every unit is out each further id is a soldier.
	/// </summary>
	public int generateEnemyId()
	{
		if (mSquadLeft == 0)
		{
			for (int i = 1; i <= TIER_UNITS.Length; i++)
			{
				int tier = (mSquadTier + i) % TIER_UNITS.Length;
				if (mUnitsLeft[tier] > 0)
				{
					mSquadTier = tier;
					mSquadLeft = Mathf.Min(TIER_SQUAD_SIZES[tier], mUnitsLeft[tier]);
					break;
				}
			}
		}

		if (mSquadLeft == 0)
		{
			return (int)LMC.UnitId.SOLDIER;
		}

		mSquadLeft--;
		mUnitsLeft[mSquadTier]--;
		return TIER_UNIT_IDS[mSquadTier];
	}

	/// <summary>
	/// Soldier 10, terrorist 100, commando 80, the boss 400 and every vehicle (rocket jeep, copter,
	/// tank, plane) the fourth tier's 200.
	/// </summary>
	public float getEnemyHealth(int enemyId)
	{
		switch (enemyId)
		{
			case (int)LMC.UnitId.SOLDIER:
				return LMC.BASE_HEALTH_ENEMY_T1;
			case (int)LMC.UnitId.TERRORIST:
				return LMC.BASE_HEALTH_ENEMY_T2;
			case (int)LMC.UnitId.COMMANDO:
				return LMC.BASE_HEALTH_ENEMY_T3;
			case (int)LMC.UnitId.BOSS:
				return LMC.BASE_HEALTH_ENEMY_BOSS;
			default:
				return LMC.BASE_HEALTH_ENEMY_T4;
		}
	}

	/// <summary>
	/// Every fifth level: 5, 10 and so on, the levels on which MouseLook and LaserMissile withhold the
	/// kill shot.
	/// </summary>
	public bool IsBossLevel()
	{
		return mLevel % 5 == 0;
	}
}
