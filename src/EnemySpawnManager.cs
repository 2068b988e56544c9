/*
 * Runs the enemy spawning for one level as a MonoBehaviour. startSpawning builds the
 * AsLevelManager that every spawn path reads, so it must run first. It then either sets the
 * tutorial count or starts a coroutine chosen by mission type. The coroutines tick on the random
 * spawnTimer, spawning through spawnEnemy, which takes instances from ObjectPool and records them
 * in enemyList. Spawn points are chosen round-robin through the shared spc counter. When
 * LMC.g_enemyUnitsRemaining reaches zero, the routines spawn the boss on boss levels, or otherwise
 * raise OnLevelCompleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawnManager : MonoBehaviour
{

    /// <summary>
    /// Raised after a non-boss level ends in the spawn routines and by callLevelComplete; every
    /// raise checks for no subscribers first.
    /// </summary>
    public static event Action OnLevelCompleted;
    /// <summary>
    /// Half-width of the square edge used by the random position helpers, and the second argument
    /// given to onCopterSpawn.
    /// </summary>
    private const float COMMON_SPAWN_POINT = 50;
    /// <summary>
    /// Number of units in the tutorial, and the cap on soldiers spawned by tutorialSpawnRoutine.
    /// </summary>
    private const int TUTORIAL_ENEMIES = 7;

    public SpawnPoint[] tutorialPoints;
    public List<GameObject> spawnPointArray;
    public GameObject SpawnPointParent;
    public GameObject TankSpawnPointParent;
    public GameObject CopterSpawnPointParent;
    public GameObject PlaneSpawnPointParent;
    public float levelCompleteOrBossShowDelay;

    public EnemySoldierScript simpleSoldierPrefab;
    public EnemyTerroristScript terroristPrefab;
    public EnemyCommandoScript commandoPrefab;
    public EnemyTankScript tankPrefab;
    public EnemyCopterScript helicopterPrefab;
    public EnemyMGJeepScript enemyMgJeepPrefab;
    public EnemyRocketJeepScript enemyRocktJeepPrefab;
    public EnemyPlaneScript enemyPlanePrefab;
    public EnemyCarrierShip bossPrefab;

    public GameObject LevelCompleteFailPrefab;

    private Queue<EnemyData> enemySoldierQueue;
    private List<EnemyScript> enemyList;
    private float mStartSpawnDelay = 3f;
    private float mGrenadeNextActiveTime = .05f;
    private float mBulletsTimerFistStart;
    private int mTanksDestroyed;
    private int mCoptersDestroyed;
    private int mSoldiersDestroyed;
    private int mTotalKillBonus;
    private PlayerScript player;
    private int mEnemyCountTutorial;
    private int tutorialEnemyCounter;
    private float mPlayerHealth;
    private HudScript hud;
    private AsLevelManager levelManagerScript;
    /// <summary>
    /// Shared by all routines; a tick that spawns nothing waits the last value again.
    /// </summary>
    private float spawnTimer = 1f;

    /// <summary>
    /// Each of these flips between 1 and -1 before use, so the second onSpawn argument 8 + sign*2
    /// alternates 6, 10, 6, ... starting from 6.
    /// </summary>
    private int soldierSign = 1;
    private int rocketSign = 1;
    private int terroristSign = 1;
    private int rocketJeepSign = 1;
    private int copterSign = 1;
    private int tankSign = 1;

    /// <summary>
    /// Round-robin cursor shared by every getFixed* method, so soldier, tank and copter spawns all
    /// advance the same rotation.
    /// </summary>
    private int spc = 0;
    private int tpc = 0;

    void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable so a disabled spawner stops reacting to the
        // static event.
        EnemyScript.OnEnemyKilled += OnEnemyKilled;
    }

    void OnDisable()
    {
        EnemyScript.OnEnemyKilled -= OnEnemyKilled;
    }

    void Awake()
    {
        Physics.gravity = new Vector3(0, -9.8f, 0);
        // The player must exist at Awake; spawnRoutine and PABspawnRoutine query
        // player.isPlayerDead on every tick.
        player = Methods.getPlayer().GetComponent<PlayerScript>();
        enemyList = new List<EnemyScript>();
        // Six instances are pre-created for each of the three infantry types.
        ObjectPool.CreatePool<EnemySoldierScript>(simpleSoldierPrefab, 6);
        ObjectPool.CreatePool<EnemyTerroristScript>(terroristPrefab, 6);
        ObjectPool.CreatePool<EnemyCommandoScript>(commandoPrefab, 6);
        enemySoldierQueue = new Queue<EnemyData>();
        hud = Constants.getHud();
    }

    public void startSpawning()
    {
        levelManagerScript = new AsLevelManager();
        // While the tutorial hasn't been shown, only the remaining count is set; spawning then
        // comes from onTutorialSpawning or the tutorialSpawn overloads.
        if (PreferenceManager.getGameTutorialShowin() == false)
        {
            LMC.g_enemyUnitsRemaining = TUTORIAL_ENEMIES;
        }
        else
        {

            missionStartFunctionality();
        }
    }

    private void missionStartFunctionality()
    {
        switch (Constants.currentMissionType)
        {
            case Constants.MissionType.KillTUnit:
                // 999 keeps the loop alive long past the level total, because spawnEnemy stops by
                // itself once Constants.totalSpawn reaches getTotalEnemies.
                LMC.g_enemyUnitsRemaining = 999;
                // Started by name, so the string must match the method; killSpawning stops it.
                base.StartCoroutine("spawnRoutine");
                break;
            case Constants.MissionType.Timed:
                LMC.g_enemyUnitsRemaining = 999;
                base.StartCoroutine("spawnRoutine");
                break;
            case Constants.MissionType.PointAtoB:
                // PointAtoB leaves g_enemyUnitsRemaining as it is; its routine loops until
                // Constants.hasGameplayStopped instead.
                base.StartCoroutine("PABspawnRoutine");
                break;
            case Constants.MissionType.KillNUnits:
                LMC.g_enemyUnitsRemaining = levelManagerScript.getTotalEnemies();
                base.StartCoroutine("spawnRoutine");
                break;
            default:
                break;
        }

    }

    public void onTutorialSpawning()
    {
        base.StartCoroutine("tutorialSpawnRoutine");
    }

    private IEnumerator tutorialSpawnRoutine()
    {
        yield return new WaitForSeconds(mStartSpawnDelay);
        while (LMC.g_enemyUnitsRemaining > 0)
        {
            if (!Methods.isPaused())
            {
                // The counter grows on every unpaused tick, even past 7, so soldier spawns stop
                // while the loop keeps waiting for the remaining count to reach zero.
                if (tutorialEnemyCounter < TUTORIAL_ENEMIES)
                {
                    spawnEnemy(LMC.SOLDIER);
                    spawnTimer = Methods.getRandomNumber(LMC.ENEMY_INTERVAL_MIN, LMC.ENEMY_INTERVAL_MAX) / 100f;
                }

                tutorialEnemyCounter += 1;
            }

            yield return new WaitForSeconds(spawnTimer);
        }
        yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
        Debug.Log("IsBOSS==" + levelManagerScript.IsBossLevel());
        if (levelManagerScript.IsBossLevel())
        {
            spawnBoss();
        }
        else
        {
            if (OnLevelCompleted != null)
            {
                OnLevelCompleted();
            }
        }
    }

    /// <summary>
    /// The boss is the carrier, with the boss's health; its death ends the level.
    /// </summary>
    public void spawnBoss()
    {
        Constants.isBoss = true;
        // Remaining is set to 1 so the HUD count shows the boss as the single unit left.
        LMC.g_enemyUnitsRemaining = 1;
        EnemyCarrierShip boss = ObjectPool.Spawn(bossPrefab, Vector3.zero);
        // Boss health comes from the BOSS unit id; it spawns at the next point in the shared
        // rotation.
        boss.onSpawn(levelManagerScript.getEnemyHealth((int)LMC.UnitId.BOSS), 20, false, pABVehicleEndPoint(), getFixedSpawnPoint());
        boss.onCarrierShipSpawn(boss.health);
        enemyList.Add(boss);
        hud.UpdateEnemyCount();
    }

    public void tutorialSpawn(float pDelay, int pUnitId, int pPos, bool pShowArrow, bool isInvul)
    {
        base.StartCoroutine(tutorialDelaySpawn(pDelay, pUnitId, pPos, pShowArrow, isInvul));
    }

    private IEnumerator tutorialDelaySpawn(float pDelay, int pUnitId, int pPos, bool pShowArrow, bool isInvul)
    {
        yield return new WaitForSeconds(pDelay);
        Debug.Log("DelayRoutine");
        // pPos indexes tutorialPoints directly; the position and the SpawnPoint both come from
        // that same entry.
        spawnEnemy(pUnitId, tutorialPoints[pPos].spawnPoint.position, pShowArrow, isInvul, tutorialPoints[pPos]);
    }

    public void callLevelComplete()
    {
        if (OnLevelCompleted != null)
        {
            OnLevelCompleted();
        }
    }

    private IEnumerator spawnRoutine()
    {
        yield return new WaitForSeconds(mStartSpawnDelay);
        while (LMC.g_enemyUnitsRemaining > 0)
        {
            // At most MAX_SPAWNABLE units on screen at once; a skipped tick keeps the previous
            // spawnTimer as its wait.
            if (spawnPointArray.Count > 0 && !Methods.isPaused() && !player.isPlayerDead() && !Constants.hasGameplayStopped && Constants.UNITS_IN_SCENE < Constants.MAX_SPAWNABLE)
            {
                // The level manager picks the type. spawnEnemy may decline because of the total
                // cap or a used point, but spawnTimer is reset either way; for example, a random
                // value of 150 gives a 1.5 second wait.
                spawnEnemy(levelManagerScript.generateEnemyId());
                spawnTimer = Methods.getRandomNumber(LMC.ENEMY_INTERVAL_MIN, LMC.ENEMY_INTERVAL_MAX) / 100f;
                Debug.Log("Spawning");
            }

            yield return new WaitForSeconds(spawnTimer);
        }
        yield return new WaitForSeconds(levelCompleteOrBossShowDelay);
        Debug.Log("IsBossLevel" + levelManagerScript.IsBossLevel());
        if (levelManagerScript.IsBossLevel())
        {
            spawnBoss();
        }
        else
        {
            if (OnLevelCompleted != null)
            {
                OnLevelCompleted();
            }
        }

    }

    private IEnumerator PABspawnRoutine()
    {
        yield return new WaitForSeconds(mStartSpawnDelay);
        while (!Constants.hasGameplayStopped)
        {
            // Capped by the PAB present counts rather than MAX_SPAWNABLE, with no boss or
            // completion step after the loop.
            if (!Methods.isPaused() && !player.isPlayerDead() && Constants.PAB_CurrentEnemyPresent < Constants.PAB_MaxEnemyPresent)
            {
                spawnEnemy(levelManagerScript.generateEnemyId());
                spawnTimer = Methods.getRandomNumber(LMC.ENEMY_INTERVAL_MIN, LMC.ENEMY_INTERVAL_MAX) / 100f;
            }
            yield return new WaitForSeconds(spawnTimer);
        }
    }

    private void spawnEnemy(int pEnemyType)
    {
        // Constants.totalSpawn is compared here but not updated; once it reaches the level total,
        // every call returns without spawning.
        Constants.totalEnemies = levelManagerScript.getTotalEnemies();
        if (Constants.totalSpawn >= levelManagerScript.getTotalEnemies())
        {
            Debug.Log("TotalSpawnAre:::" + Constants.totalSpawn + "  TotalEnemiesinLevel" + Constants.totalEnemies);
            return;
        }
        Debug.Log("TotalSpawnAre:::" + Constants.totalSpawn + "  TotalEnemiesinLevel" + Constants.totalEnemies);
        Debug.Log("Type" + pEnemyType);
        bool isKill = false;
        // The unit is marked as the target only in KillTUnit missions, and only when its type
        // equals Constants.UnitToKill_Id.
        if (Constants.currentMissionType == Constants.MissionType.KillTUnit && Constants.UnitToKill_Id == pEnemyType)
        {
            isKill = true;
        }

        // In PointAtoB missions the start position comes from pABSoldierStartPoint instead of the
        // rotated spawn point.
        bool isKillPAB = Constants.currentMissionType == Constants.MissionType.PointAtoB;
        switch (pEnemyType)
        {
            case (int)LMC.UnitId.SOLDIER:
                soldierSign *= -1;
                // Returns null when the next point in rotation is in use; spc has still advanced,
                // so the following call tries the next point.
                SpawnPoint temp = getFixedSpawnPoint();
                if (temp == null)
                {
                    return;
                }
                EnemySoldierScript es = ObjectPool.Spawn(simpleSoldierPrefab, isKillPAB ? pABSoldierStartPoint().position : temp.gameObject.transform.position);
                es.onSpawn(levelManagerScript.getEnemyHealth(LMC.SOLDIER), 8 + (soldierSign * 2), isKill, pABSoldierEndPoint(), temp);
                es.onSpawn(false);
                enemyList.Add(es);
                break;
            case (int)LMC.UnitId.TERRORIST:
                terroristSign *= -1;
                SpawnPoint temp1 = getFixedSpawnPoint();
                if (temp1 == null)
                {
                    return;
                }
                EnemyTerroristScript es1 = ObjectPool.Spawn(terroristPrefab, isKillPAB ? pABSoldierStartPoint().position : temp1.gameObject.transform.position);
                es1.onSpawn(levelManagerScript.getEnemyHealth(LMC.TERRORIST), 8 + (terroristSign * 2), isKill, pABSoldierEndPoint(), temp1);
                es1.onSpawn(false);
                enemyList.Add(es1);
                break;


            case (int)LMC.UnitId.COMMANDO:
                rocketSign *= -1;
                SpawnPoint temp3 = getFixedSpawnPoint();
                if (temp3 == null)
                {
                    return;
                }
                EnemyCommandoScript es3 = ObjectPool.Spawn(commandoPrefab, isKillPAB ? pABSoldierStartPoint().position : temp3.gameObject.transform.position);
                // Commandos take their health from LMC.ROCKET and their alternation from
                // rocketSign.
                es3.onSpawn(levelManagerScript.getEnemyHealth(LMC.ROCKET), 8 + (rocketSign * 2), isKill, pABSoldierEndPoint(), temp3);
                es3.onSpawn();
                enemyList.Add(es3);
                break;

            // Tank, copter and other ids spawn nothing through this overload.
            default:
                break;
        }
    }

    private void OnEnemyKilled()
    {
        // Does nothing when no entry is queued; otherwise it spawns one unit of the dequeued type,
        // with the same cap as any other spawn.
        if (enemySoldierQueue.Count == 0)
        {
            return;
        }
        EnemyData enemySoldierStats = enemySoldierQueue.Dequeue();
        spawnEnemy(enemySoldierStats.type);
    }

    /// <summary>
    /// The tutorial overload: explicit position, no totalSpawn cap, fixed second arguments, and
    /// Invulnerable set before onSpawn.
    /// </summary>
    private void spawnEnemy(int pEnemyType, Vector3 pPos, bool pShowArrow, bool isInvul, SpawnPoint p)
    {
        Debug.Log("TYPE" + pEnemyType);
        switch (pEnemyType)
        {
            case (int)LMC.UnitId.SOLDIER:
                Debug.Log("Soldier");
                EnemySoldierScript es = ObjectPool.Spawn(simpleSoldierPrefab, pPos);
                es.Invulnerable = isInvul;
                es.onSpawn(levelManagerScript.getEnemyHealth(LMC.SOLDIER), 8, false, pABSoldierEndPoint(), p);
                es.onSpawn(pShowArrow);
                enemyList.Add(es);
                break;
            case (int)LMC.UnitId.COMMANDO:
                EnemyCommandoScript es2 = ObjectPool.Spawn(commandoPrefab, pPos);
                es2.Invulnerable = isInvul;
                es2.onSpawn(levelManagerScript.getEnemyHealth(LMC.ROCKET), 15, false, pABSoldierEndPoint(), p);
                es2.onSpawn();
                enemyList.Add(es2);
                break;

            case (int)LMC.UnitId.TANK:
                // Tanks and copters also draw positions from spawnPointArray's rotation, advancing
                // spc.
                EnemyTankScript es5 = ObjectPool.Spawn(tankPrefab, getFixedTankSpawnPoint());
                es5.onTankSpawn(levelManagerScript.getEnemyHealth(LMC.TANK), 20, false, pABVehicleEndPoint());
                enemyList.Add(es5);
                break;
            case (int)LMC.UnitId.COPTER:
                EnemyCopterScript es3 = ObjectPool.Spawn(helicopterPrefab, getFixedCopterSpawnPoint());
                // Copters get COMMON_SPAWN_POINT, which is 50, as their second spawn argument.
                es3.onCopterSpawn(levelManagerScript.getEnemyHealth(LMC.COPTER), COMMON_SPAWN_POINT, false, pABCopterEndPoint());
                enemyList.Add(es3);
                break;

            default:
                break;
        }
    }

    public void tutorialSpawn()
    {
        // Remaining grows by 5 even when some of the five spawnEnemy calls decline because of the
        // cap or a used point.
        LMC.g_enemyUnitsRemaining = LMC.g_enemyUnitsRemaining + 5;
        for (int i = 0; i < 5; i++)
        {
            spawnEnemy(LMC.SOLDIER);
        }
    }

    private SpawnPoint getFixedSpawnPoint()
    {
        // With 4 points, successive calls use indices 0, 1, 2, 3, 0, and so on; an empty list
        // makes the modulo divide by zero, which spawnRoutine avoids by checking Count > 0.
        SpawnPoint p = spawnPointArray[(spc++) % spawnPointArray.Count].gameObject.GetComponent<SpawnPoint>();
        if (!p.isUsed)
        {
            return p;
        }
        return null;
    }

    private Vector3 getFixedTankSpawnPoint()
    {
        return spawnPointArray[(spc++) % spawnPointArray.Count].transform.position; ;
    }


    private Vector3 getFixedCopterSpawnPoint()
    {
        return spawnPointArray[(spc++) % spawnPointArray.Count].transform.position; ;
    }


    private Vector3 getFixedPlaneSpawnPoint()
    {
        return spawnPointArray[(spc++) % spawnPointArray.Count].transform.position; ;
    }

    private Vector3 getSpawnPosition()
    {
        // The int overload of Random.Range returns 0 to 9, so num < 5 takes each branch half the
        // time. A draw of 7 in the sign roll gives -1, placing the point on the z = -50 edge with
        // a random x, at y -1.2.
        float num = UnityEngine.Random.Range(0, 10);
        float sign = -404;
        Vector3 SpawnPos = Vector3.zero;
        if (num < 5)
        {
            sign = UnityEngine.Random.Range(0, 10) > 4 ? -1 : 1;
            SpawnPos = new Vector3(UnityEngine.Random.Range(-COMMON_SPAWN_POINT, COMMON_SPAWN_POINT), -1.2f, COMMON_SPAWN_POINT * sign); ;
        }
        else
        {
            sign = UnityEngine.Random.Range(0, 10) > 4 ? -1 : 1;
            SpawnPos = new Vector3(COMMON_SPAWN_POINT * sign, -1.2f, UnityEngine.Random.Range(-COMMON_SPAWN_POINT, COMMON_SPAWN_POINT)); ;
        }
        return SpawnPos;
    }


    private Vector3 getCopterSpawnPosition()
    {
        // Same edge-of-square choice as getSpawnPosition, but at height 10.
        float num = UnityEngine.Random.Range(0, 10);
        float sign = -404;
        Vector3 SpawnPos = Vector3.zero;
        if (num < 5)
        {
            sign = UnityEngine.Random.Range(0, 10) > 4 ? -1 : 1;
            SpawnPos = new Vector3(UnityEngine.Random.Range(-COMMON_SPAWN_POINT, COMMON_SPAWN_POINT), 10f, COMMON_SPAWN_POINT * sign);
        }
        else
        {
            sign = UnityEngine.Random.Range(0, 10) > 4 ? -1 : 1;
            SpawnPos = new Vector3(COMMON_SPAWN_POINT * sign, 10f, UnityEngine.Random.Range(-COMMON_SPAWN_POINT, COMMON_SPAWN_POINT));
        }
        return SpawnPos;
    }

    private int calculateStageCompletionCash()
    {
        // Cash is the sum of destroyed counts plus 1.5 times player health, truncated; for
        // example, 2 + 1 + 10 + (int)(80 * 1.5) = 133.
        int amount = (mCoptersDestroyed) + (mTanksDestroyed) + (mSoldiersDestroyed) + ((int)(mPlayerHealth * 1.5f));
        if (levelManagerScript.IsBossLevel())
        {

        }
        return amount;
    }

    private void saveSpawnPoints()
    {

    }

    public void refreshList()
    {
        // Drops references only; it doesn't recycle anything, so call recycleAllEnemies first when
        // instances should go back to the pool.
        enemyList.Clear();
    }

    public List<EnemyScript> getEnemyList()
    {
        return enemyList;
    }

    public void recycleAllEnemies()
    {
        for (int i = 0; i < enemyList.Count; i++)
        {
            // Inactive entries are skipped, and the list isn't cleared here.
            if (enemyList[i].gameObject.activeSelf)
            {
                ObjectPool.Recycle(enemyList[i]);
            }
        }
    }

    public void killSpawning()
    {
        // Stops every coroutine on this component, including pending tutorialDelaySpawn calls.
        base.StopAllCoroutines();
    }

    public AsLevelManager getLevelManager()
    {
        return levelManagerScript;
    }

    /// <summary>
    /// These return null, so the start and end points passed into the spawn calls are null.
    /// </summary>
    public Transform pABSoldierStartPoint()
    {
        return null;
    }

    public Transform pABVehicleStartPoint()
    {
        return null;
    }

    public Transform pABCopterStartPoint()
    {
        return null;
    }

    public Transform pABSoldierEndPoint()
    {
        return null;
    }

    public Transform pABVehicleEndPoint()
    {
        return null;
    }

    public Transform pABCopterEndPoint()
    {
        return null;
    }
}
