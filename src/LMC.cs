/// <summary>
/// Level and enemy tuning numbers, unit id enums and int codes, spawn-picker indices and two static
/// enemy counters.
/// </summary>
public class LMC {

    public const float TIME_INTERVAL_CONSTANT = 0.01f;

    public const float LEVEL_TOTAL_TIME = 60f;

    public const int ENEMY_INTERVAL_MIN = 350;
    /// <summary>
    /// MIN stays below MAX, so a range drawn between the two is never empty.
    /// </summary>
    public const int ENEMY_INTERVAL_MAX = 600;

    public const float LEVEL_COMPLETION_DELAY = 0.5f;

    /*Levelwise ENEMY DATA */

    /*tutorial levels*/
    public const int BASE_ENEMY_UNITS_T1 = 26;
    public const float BASE_HEALTH_ENEMY_T1 = 10f;
    public const int SQUAD_BASE_SIZE_T1 = 5;

    /*second tier of levels*/
    public const int BASE_ENEMY_UNITS_T2 = 5;
    public const float BASE_HEALTH_ENEMY_T2 = 100f;
    public const int SQUAD_BASE_SIZE_T2 = 1;
    /// <summary>
    /// Tiers two to four start at levels 5, 10 and 15, five apart; tier one has no start level.
    /// </summary>
    public const int BASE_LEVEL_ENEMY_T2 = 5;

    /*third tier of levels*/
    public const int BASE_ENEMY_UNITS_T3 = 2;
    public const float BASE_HEALTH_ENEMY_T3 = 80f;
    public const int SQUAD_BASE_SIZE_T3 = 2;
    public const int BASE_LEVEL_ENEMY_T3 = 10;

    /*fourth tier of levels*/
    public const int BASE_ENEMY_UNITS_T4 = 1;
    public const float BASE_HEALTH_ENEMY_T4 = 200f;
    public const int SQUAD_BASE_SIZE_T4 = 2;
    public const int BASE_LEVEL_ENEMY_T4 = 15;

    public const int ENEMY_UNIT_ROTATION = 5;

    public const int ENEMY_COMPLETE_CYCLE = 100;
    public const int ENEMY_SQUAD_CYCLE = 20;

    public const float RANDOM_SPACE = 1000f;

    public const float BASE_HEALTH_ENEMY_BOSS = 400f;
    /*Enemy ID*/

    public enum UnitId {
        SOLDIER,
        TERRORIST,
        COMMANDO,
        ROCKET_JEEP,
        COPTER,
        TANK,
        PLANE,
        BOSS,
        /// <summary>
        /// The only negative id, outside the 0 to 7 run of the other units.
        /// </summary>
        SQUAD = -1
    }
    public const int TANK_ID_START = 2;
    public const int TANK_ID_END = 3;

    /*def for enemy*/
    public const int SOLDIER = 0;
    /// <summary>
    /// These codes match UnitId numerically from 0 to 6, with ROCKET at 2 where UnitId has
    /// COMMANDO.
    /// </summary>
    public const int TERRORIST = 1;
    public const int ROCKET = 2;
    public const int ROCKET_JEEP = 3;
    public const int COPTER = 4;
    public const int TANK = 5;
    public const int PLANE = 6;

    /*for #enemy to think */
    public const int T_SOLDIER = 0;
    public const int T_VEHICLE = 1;
    public const int T_GROUNDGUN = 2;

    /*Enemy Indices to SpawnPicker key*/
    public const int E1_CLASSIC_MG = 0;
    /// <summary>
    /// The indices run from 0 to 7 without gaps.
    /// </summary>
    public const int E2_CLASSIC_ROCKET = 1;
    public const int E3_PLANE_MG = 2;
    public const int E4_PLANE_ROCKET = 3;
    public const int E5_DRONE = 4;
    public const int E6_BOMBER = 5;
    public const int E7_COPTER = 6;
    public const int E8_CRUISER = 7;

    public const float PARATROOPER_HEALTH = 20;

    /// <summary>
    /// Constants.reset zeroes this counter, but not g_enemyUnitsRemaining.
    /// </summary>
    public static int g_enemiesKilled = 0;
    public static int g_enemyUnitsRemaining = 0;
}
