/*
 * Holds game-wide tags, tuning numbers and enums, plus many static mutable fields for the current
 * session: scene, mission, cash, kill and spawn counters, and UI flags. Static helpers reach into
 * the scene through tags. RecycleAllUnits and KillAllUnits act on every enemy-tagged object, and
 * getStore and getHud find UI scripts. getLevelTime and getMissionType derive level settings from
 * the level number and mission counter in PreferenceManager, and reset zeroes the per-level
 * counters. All state is static, so it lasts across scene loads until it is reset or reassigned.
 */
using UnityEngine;
using System;

public class Constants {
    public const string PACKAGE_NAME = "com.ellevia.sniper.warrior.assassin";
    //============================== TAGS =========================
    public const string T_PLAYER = "Player";
    /// <summary>
    /// Tag searched by RecycleAllUnits, KillAllUnits and Canon's player-fired homing shots.
    /// </summary>
    public const string T_ENEMY = "enemy";
    public const string T_ENEMY_DEAD = "dead";
    public const string T_SPAWNMANAGER = "SpawnManager";
    public const string T_STORE = "Store";

    public const string T_HUD = "Hud";

    /// <summary>
    /// A_EXPLOSION_PLAYER and N_A_EXPLOSION share this value, and L_M_EXPLOSION shares P_Explosion
    /// with T_EXPLOSION_PLAYER, so either name matches the same objects.
    /// </summary>
    public const string T_EXPLOSION = "A_Explosion";
    public const string N_MINE = "Mine";
    public const string T_Carrier = "Carrier";



    public const string T_EXPLOSION_PLAYER = "P_Explosion";
    public const string A_EXPLOSION_PLAYER = "A_Explosion";

    public const string N_A_EXPLOSION = "A_Explosion";
    public const string L_M_EXPLOSION = "P_Explosion";

    //=============================== UPGRADES ====================
    public const int AIR_STRIKE_BASE_DAMAGE = 30;
    public const int LASER_ATTACK_BASE_DAMAGE = 100;

    //==============================Integers ========================


    public const int MAX_SPAWNABLE = 5;
    /// <summary>
    /// The modulus getMissionType deals the mission types by.
    /// </summary>
    public const int TOTAL_MISSION_TYPES = 2;

    public const int SPECIAL_POWER_DAMAGE_UPGRADE = 5;

    //========================Time==========================
    protected const float BASE_TIME = 30;
    /// <summary>
    /// getLevelTime adds this once per level on top of BASE_TIME.
    /// </summary>
    protected const float TIME_STEP = 3;

    //=========================POV============================
    public const int DIRECTION_FRONT = 0;
    public const int DIRECTION_BACK = 1;
    public const int DIRECTION_LEFT = 2;
    public const int DIRECTION_RIGHT = 3;
    //===========================GEM ==========================
    public const int REFILL_COST_GEM = 10;

    //=================================Decimals==============================
    public const float SLOW_MO_SCALE = 0.1f;

    //=================================Torpedo==============================
    public const float TORPEDO_TIMER = 10f;

    //=========================Joystick Theme==================================
    public const string ID_TOUCHPAD = "Touchpad";
    /// <summary>
    /// These strings match Unity's default input axis names.
    /// </summary>
    public const string M_H = "Horizontal";
    public const string M_V = "Vertical";

    public const int OneTimeOffer_Id = 3;

    //=====================================Booleans===============================

    public static bool LevelSwitchFromMenu=false;
    public static bool fromLevelComplete = false;

    public static Android_Scene Current_Scene = Android_Scene.SPLASH;
    public static int UNITS_IN_SCENE;

    public static bool StoreFromMenu = true;

    public static float AIRSTRIKE_DAMAGE = 0;
    public static float LASER_DAMAGE = 0;
    public static bool soundBool = false;

    public enum Android_Scene {
        SPLASH,
        MENU,
        LOADING,
        STORE,
        GAMEPLAY,
        LEVELFAILCOMPLETE,
        LEVELSELECT,
        STORE_CASHGEM_PANEL,
        STORE_CASHGEM_BUY,
        STORE_GUNUPGRADE,
        STORE_SHIPUPGRADE,
        STORE_SPECIALUPGRADE
    }

    public static class SceneName {
        /// <summary>
        /// Gameplay loads the scene named env, so the constant's name differs from the scene file's
        /// name.
        /// </summary>
        public const string Gameplay = "env";
        public const string Loading = "LoadingScene";
        public const string Menu = "Menus";
    }

    //=====================CURRENT/TOTAL ENEMIES==============
    public static int totalEnemies = 0;

    //=================================Level Cusomtisation=============================
    public static bool isGameOver = false;

    public static int currentCash;
    public static int currentCoin;
    public static int stageBonus=0;
    public static int killBonus=0;

    //================================Fire count of Player=============================
    public static int CURRENT_FIRES = 0;

    //**************** Events Strings **************************
    public static string N_EXITTRIGGER = "PAB_Exit";
    public static string NEW_UNIT_NAME = string.Empty;
    /// <summary>
    /// Built once, when Constants is first used, so it keeps the level number of that moment until
    /// it is reassigned.
    /// </summary>
    public static string EventStringStore = "Level" + PreferenceManager.getLevelNumber().ToString() + ":Store:";
    public static string EventStringIAPStore = "IAPStore:";
    public static string EventStringGamePlay = string.Empty;
    public static string EventStringTutorial = string.Empty;

    //==================================Airstrike Level=============================
    public static int LV_AIRSTRIKE_1 = 1, LV_AIRSTRIKE_2 = 6, LV_AIRSTRIKE_3 = 12, LV_AIRSTRIKE_4 = 20;

    public static int HeadShotDamage = 41;
    public static int HeadShots = 0;
    public static int CurrentGun = 3;
    public static int totalSpawn = 0;
    public static string GunAttack1 = "AirGunAttack1";
    public static string GunAttack2 = "AirGunAttack2";
    public static string GunAttack3 = "AirGunAttack3";
    public static string GunAttack4 = "AirGunAttack4";

    /// <summary>
    /// Starts equal to GunAttack1. Canon.setBulletDmaage passes it to
    /// PreferenceManager.getAirGunAttack, so switching guns means assigning another GunAttack key
    /// here.
    /// </summary>
    public static string currentSelectedGunAttack = "AirGunAttack1";


    public static string GunRate1 = "AirGunRate1";
    public static string GunRate2 = "AirGunRate2";
    public static string GunRate3 = "AirGunRate3";
    public static string GunRate4 = "AirGunRate4";

    /// <summary>
    /// Starts equal to GunRate1; it is the rate counterpart of currentSelectedGunAttack.
    /// </summary>
    public static string currentSelectedGunRate = "AirGunRate1";
    public static bool isGameLost = false;
    public static bool IsFirstTime = true;
    public static bool CashSelected = false;
    public static bool isGotHit = false;
    //************ Continous Fire **************************
    public static bool isContinousFire = true;

    //++++++++++++++++++++++++ Amazon Build CONSTANTS ++++++++++++++++++++++++++++
    public static bool isAmazonBuild = false;

    public static bool ZoomPressed = false;
    public static bool isKillShot = false;

    //=================================  playerScript SPECIFIC DATA ======================================
    public enum MissionType {
        /// <summary>
        /// Declaration order fixes the values 0 to 3 that getMissionType's cast relies on, so
        /// reordering changes which missions the counter produces.
        /// </summary>
        KillNUnits,
        Timed,
        KillTUnit,
        PointAtoB
    }

    public enum EnemyType {
        SOLDIER,
        AIR,
        SEA,
        PARATROOPER,
        VEHICLE,
        GROUNDGUN
    };

    public enum Medals {
        BRONZE,
        SILVER,
        GOLD
    }

    public enum Bullet_Pattern {
        /// <summary>
        /// Canon.Fire sends STRAIGHT to straightFire and FOLLOW to followFire.
        /// </summary>
        STRAIGHT,
        FOLLOW
    }

    public enum WeaponType {
        MachineGun,
        StraightBigMachineGun,
        FollowBigMachineGun,
        StraightRocket,
        FollowRocket
    }

    /// <summary>
    /// Gun ids are 1-based: AIRGUN is gun 1 and PLASMAGUN gun 2, the first tryout weapon.
    /// </summary>
    public enum GUN_TYPES {
        AIRGUN = 1,
        PLASMAGUN
    }

    public static int kill_count_classic1=0;
    public static int kill_count_classic2=0;
    public static int kill_count_planeMg=0;
    public static int kill_count_planeRocket=0;
    public static int kill_count_drone=0;
    public static int kill_count_bomberMirage =0;
    public static int Bullet_Fired = 0;
    //**************** Kill/Spot Mission ***********************
    public static MissionType currentMissionType = MissionType.KillNUnits;
    /// <summary>
    /// The cast makes this start at 0, so compare it against UnitId values cast to int.
    /// </summary>
    public static int UnitToKill_Id = (int)LMC.UnitId.SOLDIER;
    public static int Total_UnitToKill = 5;
    public static int UnitToKill_Count = 0;

    //**************************** PAB ******************
    public static int PAB_UnitToKill = 5;
    public static int PAB_UnitToEscape = 15;
    public static int PAB_CurrentEscapeCount = 0;
    public static int PAB_CurrentKillCount=0;
    public static int PAB_MaxEnemyPresent = 15;
    public static int PAB_CurrentEnemyPresent=0;
    public static bool hasGameplayStopped = false;
    //***************************Enemies' kills*****************
    public static int kill_count_soldier = 0;
    public static int kill_count_rocket = 0;
    public static int kill_count_mgJeep = 0;
    public static int kill_count_rocketjeep = 0;
    public static int kill_count_tank = 0;
    public static int kill_count_copter = 0;
    public static int kill_count_plane = 0;
    public static int total_kill = 0;
    //**************************Enemies' Spawn Counter **********
    public static int total_count_soldier = 0;
    public static int total_count_Jeep = 0;
    public static int total_count_tank = 0;
    public static int total_count_copter = 0;
    public static int total_count_plane = 0;
    //************************ Rateus counter ********************
    public static int RATEUS_COUNTER = 0;
    public static int SHOW_RATEUS_VALUE = 3;

    /// <summary>
    /// Cache fields read by getStore and getHud; neither method writes to them.
    /// </summary>
    private static NewStoreScript store;
    private static HudScript hud;

    public static float TIME_PER_KILL = 20f;

    //====================================Tutorial==================================
    public static bool isTutorialSpawningPaused = false;
    public static bool isPlayerMoving = false;
    public static int MoveCounter = 0;
    public static bool isWeaponTryOut = false;
    public static int PrevWeaponId;

    //***********************CONSTANT VECTORS **************************************************
    public static readonly Vector3 V_TWO = new Vector3(2, 2, 2);

    //******************* back fromLevelComplete ***************

    public static bool TOPBAR_BACK_FROMLEVELCOMPLETE = false;

    //******************** ZOOM VALUES FOR GUN *********
    public static bool isZoom = false;
    //********** Weapon Showing ****
    public static bool isWeaponShowing = false;

    public static int KillCountSoldiers;
    public static int KillCountCopter;
    public static int KillCountSpitfire;
    public static int KillCountF22;
    public static int KillCountAdmiralShip;
    public static int KillCountMiniShip;
    public static int KillCountNavyShip;
    public static int KillCountSubmarine;

    public static bool isTutorialKillShot=false;
    public static bool isEnergyBarTweening;
    public static bool isBoss;
    public static bool isFromCashBought = false;
    public static Android_Scene prevScene;
    public static Android_Scene beforePlusScene;
    public static bool isIntro;

    public static float getAngle(Vector2 destVect, Vector2 startVect) {
        // Subtracts start from dest and feeds the result to Atan2(y, x), giving radians from -π to
        // π. Start (0,0) with dest (0,1) gives π/2, and dest (-1,0) gives π.
        float xFactor = destVect.x - startVect.x;
        float yFactor = destVect.y - startVect.y;
        float angle = Mathf.Atan2(yFactor, xFactor);
        return angle;
    }

    public static float getLevelTime() {
        // Level 5 gives 30 + 3 × 5 = 45 seconds, and level 0 gives the 30-second base.
        return BASE_TIME + TIME_STEP * PreferenceManager.getLevelNumber();
    }

    /// <summary>
    /// Counter modulo TOTAL_MISSION_TYPES yields only KillNUnits or Timed. Any level divisible by
    /// 10 is forced to KillNUnits. Counter 3 on level 7 gives Timed; level 20 gives KillNUnits.
    /// </summary>
    public static MissionType getMissionType() {
        MissionType mission = (MissionType)(PreferenceManager.MissionTypeCounter % TOTAL_MISSION_TYPES);
        if (PreferenceManager.getLevelNumber() % 10 == 0) {
            mission = MissionType.KillNUnits;
        }
        Debug.Log("##################### Mission Type : " + mission);
        return mission;
    }

    public static void RecycleAllUnits() {
        // Each enemy-tagged object needs an EnemyScript, since GetComponent's result is used
        // directly.
        GameObject[] ennemies = GameObject.FindGameObjectsWithTag(Constants.T_ENEMY);
        for (int i = 0; i < ennemies.Length; i++) {
            ennemies[i].GetComponent<EnemyScript>().Recycle();
        }
    }

    public static void KillAllUnits() {
        GameObject[] ennemies = GameObject.FindGameObjectsWithTag(Constants.T_ENEMY);
        for (int i = 0; i < ennemies.Length; i++) {
            // Applies 100 damage to each enemy; whether that is fatal is decided by
            // EnemyScript.setDamage.
            ennemies[i].GetComponent<EnemyScript>().setDamage(100);
        }
    }

    public static void reset() {
        // Clears the game-over flags, the seven kill_count and five total_count fields listed,
        // bonuses, cash and coin, spawn, unit, kill and headshot counts, isKillShot and
        // LMC.g_enemiesKilled. The PAB counters, Bullet_Fired, the classic, plane and drone kill
        // counts and the KillCount fields keep their values.
        isGameOver = false;
        hasGameplayStopped = false;
        kill_count_plane = kill_count_rocketjeep = kill_count_mgJeep = kill_count_copter = kill_count_rocket = kill_count_soldier = kill_count_tank= 0;
        total_count_plane = total_count_Jeep = total_count_copter = total_count_soldier = total_count_tank = 0;
        killBonus = 0;
        currentCash = currentCoin = 0;
        stageBonus = 0;
        UNITS_IN_SCENE =0;
        totalSpawn = 0;
        HeadShots = 0;
        total_kill = 0;
        LMC.g_enemiesKilled = 0;
        isKillShot = false;
    }

    public static NewStoreScript getStore() {
        if (store == null) {
            // The result is not stored in store, so while that field is null every call searches
            // again; an object tagged Store with a NewStoreScript must be in the scene.
            return GameObject.FindGameObjectWithTag(Constants.T_STORE).GetComponent<NewStoreScript>();
        }
        return store;
    }

    public static HudScript getHud() {
        if (hud == null) {
            // Same lookup for the Hud tag; it needs a Hud-tagged object that carries HudScript.
            return GameObject.FindGameObjectWithTag(Constants.T_HUD).GetComponent<HudScript>();
        }
        return hud;
    }

}
