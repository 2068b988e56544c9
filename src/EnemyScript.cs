/*
 * Runs one enemy unit through a life. onSpawn resets its state, claims a SpawnPoint and tweens the
 * unit from that point to the ReachPoint. The unit engages when the player comes within 10 units,
 * when it is hit, or when another unit alerts it: it turns to the player and starts the startFire
 * coroutine, which raycasts and damages the player through PlayerScript. setDamage lowers health
 * and, at zero, updates shared LMC and Constants counters, plays a death sound and recycles the
 * object after recycleDelay. In PointAtoB missions, reaching the exit trigger counts an escape
 * instead.
 */
using UnityEngine;
using System.Collections;

public class EnemyScript : MonoBehaviour
{
    public LMC.UnitId unitId;
    /// <summary>
    /// The PAB movement coroutines count a unit as escaped through PABRecycle once its measured
    /// distance to targetTransform is 5 or less.
    /// </summary>
    private const float EXIT_DISTANCE_OFFSET = 5f;

    /// <summary>
    /// Starts at -1 and flips sign each frame in the chase coroutines, so the unit is nudged
    /// 0.000001 units one way and then back, with no net drift over two frames.
    /// </summary>
    private float offsetForShake = -1;

    /// <summary>
    /// Set to the spawn health in onSpawn and used as the denominator of the health bar fraction.
    /// For example, health 30 of 120 shows 0.25.
    /// </summary>
    private float MAX_HEALTH;

    public Canon gun;

    public float fireDistance = 10.0f;

    public float rotationSpeed;

    /// <summary>
    /// fireRate is the wait in seconds between shots in startFire. startDelay is the wait before
    /// the first shot; getAlert resets it to a random 1 to 3 seconds. recycleDelay is the wait
    /// between death and Recycle.
    /// </summary>
    public float fireRate, fireDamage, startDelay, recycleDelay;

    /// <summary>
    /// onSpawn forces this to 0.1 when the tutorial preference reads false; otherwise it keeps its
    /// inspector value.
    /// </summary>
    public float movementTime = 10f;


    public float moveSpeed;

    private GameObject target;

    /// <summary>
    /// setDamage reduces this unless Invulnerable is set; zero or below sends the unit down the
    /// death path.
    /// </summary>
    public float health;

    /// <summary>
    /// The distance from the player at which chasing stops and firing starts. It is copied from the
    /// spawn argument and also set as the NavMeshAgent stoppingDistance.
    /// </summary>
    private float stopDistance;

    private Bullet hitBullet;

    private PlayerScript playerScript;

    /// <summary>
    /// isFiring keeps the chase loops from starting a second startFire coroutine while one is
    /// already running.
    /// </summary>
    private bool isFiring, isAlive;

    public bool Invulnerable
    {
        get
        {
            return isInVul;
        }
        set
        {
            isInVul = value;
        }
    }

    Transform targetTransform;

    /// <summary>
    /// Fetched once in onSpawn and kept for later lives. onSpawn disables it and Update re-enables
    /// it for distant units. stopMovement decides which chase coroutine to stop by whether this is
    /// null.
    /// </summary>
    NavMeshAgent self;

    float distance = 0;

    RaycastHit hit;

    public Transform firePosition;

    public GameObject MuzzleFlash;
    public GameObject fireComponent;
    public GameObject Head;

    private Vector3 MuzzleScale;

    public AudioSource deathSound, secondaryDeathSound;

    public HudScript hud;

    public bool isRocket;

    private bool isInVul;

    public HealthScript healthScript;


    /// <summary>
    /// planeStraightRoutine is the movement routine for planes; isTank stops moveToTargetNavMesh
    /// from turning the unit toward the player before it fires.
    /// </summary>
    public bool isPlane, isTank, isCopter;
    public float planeFireDistance; //distances at which enemy will start firing
    public float planeReturnDistance; //distance at which enemy will rotate and turn
    public float planeLookBackTime; //time in second for enemy to rotate and take U turn
    /// <summary>
    /// The forward speed per second used only by planeStraightRoutine; the simple chase uses
    /// moveSpeed instead.
    /// </summary>
    public float movementSpeed;
    /// <summary>
    /// Stays true until the unit first engages, whether by proximity in Update, a hit in setDamage
    /// or getAlert. Each of those paths clears it, so the engage steps run once per life, and
    /// onSpawn sets it back to true.
    /// </summary>
    private bool isFirstTime = true;

    //Sound when soldier is walking
    public AudioSource stepsSound;
    //Use this for TUnit
    private bool isTUnit;
    public GameObject tUnitHalo;
    public SoldierAnimScript anim;

    //This is original stop distance
    private float orignalStopDistance;
    //Spawn point to be used for free. this will be used for AtoB mission type
    private SpawnPoint _point;

    /// <summary>
    /// Limits the firing raycast in startFire to these layers.
    /// </summary>
    public LayerMask layerMask;
    public float PlayerDistance;



    void Start()
    {

    }

    /// <summary>
    /// Resets the unit for a new life and must run before Update or any coroutine, because they
    /// read playerScript, targetTransform and hud. It increments UNITS_IN_SCENE and totalSpawn,
    /// marks the spawn point used and restores health. point must be non-null, since
    /// SetPositionAndMovement reads its positions.
    /// </summary>
    public void onSpawn(float pHealth, float pStopDistamce, bool pTUnit, Transform exitTransform, SpawnPoint point)
    {



        Constants.UNITS_IN_SCENE++;
        isFirstTime = true;
        Constants.totalSpawn++;
        if (point != null)
        {
            _point = point;
            point.isUsed = true;

        }

        healthScript = gameObject.GetComponent<HealthScript>();

        // Both take pHealth, so the health bar starts at a fraction of 1.
        MAX_HEALTH = health = pHealth;
        isAlive = true;
        isFiring = false;
        orignalStopDistance = pStopDistamce;
        if (self == null)
        {
            self = gameObject.GetComponent<NavMeshAgent>();
        }
        // The agent starts off. Movement is the LeanTween walk-in until Update re-enables the
        // agent for distant units.
        self.enabled = false;
        playerScript = Methods.getPlayer().GetComponent<PlayerScript>();
        // In PointAtoB missions the player target is never looked up, so target and
        // targetTransform stay as they were from earlier lives or stay null.
        if (Constants.currentMissionType != Constants.MissionType.PointAtoB)
        {

            target = GameObject.FindGameObjectWithTag("Player");
            targetTransform = target.transform;
        }
        stopDistance = pStopDistamce;

        // The death path disables the collider, so it is re-enabled here for the new life.
        collider.enabled = true;
        isTUnit = pTUnit;
        if (isTUnit && tUnitHalo != null)
        {
            tUnitHalo.SetActive(true);
        }
        if (Head != null)
        {
            Head.SetActive(true);
        }
        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();

        if (MuzzleFlash != null)
        {
            // Captures the flash's starting scale so animateMuzzle can restore it before each
            // shrink tween.
            MuzzleScale = MuzzleFlash.transform.localScale;
        }

        SetPositionAndMovement(point);
        // The health bar stays hidden until the first hit; setHealthBar turns it back on.
        healthScript.enabled = false;

        if (!PreferenceManager.getGameTutorialShowin())
        {
            movementTime = 0.1f;
        }

    }

    /// <summary>
    /// Places the unit on the spawn point, facing the reach point with only yaw kept. It tweens
    /// there after a 0.5 s delay, with a duration in seconds equal to the distance, so the unit
    /// moves 1 unit per second: 12 units take 12 s.
    /// </summary>
    private void SetPositionAndMovement(SpawnPoint ThisPoint)
    {
        transform.position = ThisPoint.spawnPoint.position;
        transform.LookAt(ThisPoint.ReachPoint.position);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        LeanTween.move(gameObject, ThisPoint.ReachPoint.position, Vector3.Distance(ThisPoint.spawnPoint.position, ThisPoint.ReachPoint.position)).setOnComplete(OnPositionReached).setDelay(0.5f);

    }

    /// <summary>
    /// Switches to idle and stops the footsteps. Each engage path also calls it directly after
    /// cancelling the walk-in tween, so the unit does not stay in its walking state.
    /// </summary>
    private void OnPositionReached()
    {
        anim.setAnimState(SoldierAnimScript.A_IDLE);
        Methods.stopSound(stepsSound);
    }

    /// <summary>
    /// NavMesh chase: each frame while the player lives and gameplay runs, it sends the agent
    /// toward the player while farther than stopDistance. Inside that range it idles and, if not
    /// already firing, faces the player (tanks excepted) and starts firing. If the player dies or
    /// gameplay stops, firing stops but the loop keeps running until stopMovement.
    /// </summary>
    IEnumerator moveToTargetNavMesh()
    {

        while (true)
        {
            yield return new WaitForEndOfFrame();


            offsetForShake *= -1;
            anim.setAnimState(SoldierAnimScript.A_RUN);
            transform.Translate(0.000001f * offsetForShake, 0, 0);

            if (target != null)
            {
                if (!playerScript.isPlayerDead() && !Constants.hasGameplayStopped)
                {
                    distance = Vector3.Distance(targetTransform.position, transform.position);

                    if (distance > stopDistance)
                    {
                        if (PreferenceManager.getGameTutorialShowin())
                        {
                            anim.setAnimState(SoldierAnimScript.A_RUN);
                        }
                        if (gameObject.activeSelf && self.enabled)
                        {
                            self.destination = targetTransform.position;

                        }
                    }
                    else
                    {
                        anim.setAnimState(SoldierAnimScript.A_IDLE);
                        if (!PreferenceManager.getGameTutorialShowin())
                        {
                            // When the tutorial preference reads false, the agent is turned off
                            // once the unit is in range.
                            self.enabled = false;
                        }
                       
                        if (!isFiring)	
                        {
                            if (!isTank)
                            {
                                transform.LookAt(targetTransform.position);
                            }
                            
                            startFiring();
                        }

                    }
                }
                else
                {
                    stopFiring();
                }
            }
            yield return Methods._sync(this);
        }

    }

    /// <summary>
    /// Chase without an agent: it slerps toward the player at rotationSpeed and moves forward at
    /// moveSpeed each frame. In range, it starts firing and calls stopMovement, which ends this
    /// coroutine only when there is no agent.
    /// </summary>
    IEnumerator moveToTargetSimple()
    {
        customLookAt();
        while (true)
        {
            yield return new WaitForEndOfFrame();

            offsetForShake *= -1;
            transform.Translate(0.000001f * offsetForShake, 0, 0);

            if (target != null)
            {
                if (!playerScript.isPlayerDead() && !Constants.hasGameplayStopped)
                {

                    distance = Vector3.Distance(targetTransform.position, transform.position);

                    if (distance > stopDistance)
                    {
                        transform.rotation = Quaternion.Slerp(transform.rotation,
                    Quaternion.LookRotation(target.transform.position - transform.position), rotationSpeed * Time.deltaTime);

                        transform.position += transform.forward * moveSpeed * Time.deltaTime;
                        // Y is fixed at 55, so the unit keeps a constant height wherever its
                        // forward vector points.
                        transform.position = new Vector3(transform.position.x, 55, transform.position.z);

                    }
                    else if (!isFiring)
                    {
                        startFiring();
                        stopMovement();
                    }
                }
                else
                {
                    if (isFiring)
                    {
                        stopFiring();
                    }
                }
            }
            yield return Methods._sync(this);
        }
    }

    /// <summary>
    /// Plane pass: it moves forward at movementSpeed each frame and fires once closer than
    /// planeFireDistance. After flying on to beyond planeReturnDistance, it starts a 180-degree yaw
    /// tween lasting planeLookBackTime and re-arms. The next approach can then pass the fire check
    /// again.
    /// </summary>
    IEnumerator planeStraightRoutine()
    {
        customLookAt();
        float distance = Vector3.Distance(transform.position, target.transform.position);
        bool hasFired = false;
        while (true)
        {
            yield return null;
            transform.position += transform.forward * movementSpeed * Time.deltaTime;
            distance = Vector3.Distance(transform.position, target.transform.position);
            if (!hasFired)
            {
                if (distance < planeFireDistance)
                {
                    hasFired = true;
                    if (!isFiring)
                    {
                        startFiring();
                    }
                }
            }
            else if (distance > planeReturnDistance)
            { //turn the plane
                LeanTween.rotateY(gameObject, transform.eulerAngles.y + 180, planeLookBackTime).setOnComplete(OnRotationComplete);
                hasFired = false;
            }
            yield return Methods._sync(this);
        }
    }

    /// <summary>
    /// Runs when the U-turn tween ends and re-aims the plane straight at the target.
    /// </summary>
    public void OnRotationComplete()
    {
        Debug.Log("OnRotationComplete");
        customLookAt();
    }

    /// <summary>
    /// Faces the target and zeroes pitch and roll, so the unit stays level.
    /// </summary>
    private void customLookAt()
    {
        transform.LookAt(target.transform.position);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }

    /// <summary>
    /// Stopping a coroutine by string only affects coroutines started with that same string, which
    /// is why startFiring starts startFire by name.
    /// </summary>
    private void stopFiring()
    {
        isFiring = false;
        StopCoroutine("startFire");

    }

    /// <summary>
    /// Sets isFiring before anything else, calls the OnStartingFire hook for subclasses, then
    /// starts the firing loop.
    /// </summary>
    private void startFiring()
    {
        isFiring = true;
        OnStartingFire();
        StartCoroutine("startFire");

    }

    /// <summary>
    /// Matches colliders by GameObject name. A_Explosion deals AIRSTRIKE_DAMAGE, clearing
    /// Invulnerable first when the tutorial preference reads false. Mine deals the mine's Damage
    /// and recycles the mine. P_Explosion deals LASER_DAMAGE.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {

        if (collider.name.Equals("A_Explosion"))
        {
            if (!PreferenceManager.getGameTutorialShowin())
            {
                Invulnerable = false;
            }
            setDamage(Constants.AIRSTRIKE_DAMAGE);
        }
        else if (collider.name.Equals("Mine"))
        {
            MineItemScript item = collider.GetComponent<MineItemScript>();
            setDamage(item.Damage);
            if (item != null)
            {
                item.onRecycle();
            }
        }
        else if (collider.name.Equals("P_Explosion"))
        {
            
            setDamage(Constants.LASER_DAMAGE);
        }

        if (Constants.currentMissionType == Constants.MissionType.PointAtoB)
        {
            if (collider.name.Equals(Constants.N_EXITTRIGGER))
            {
                PABRecycle();
            }
        }
    }

    /// <summary>
    /// Static, so each subscriber is told of every unit's death; it is raised once per death inside
    /// the death path.
    /// </summary>
    public static event System.Action OnEnemyKilled;

    /**
     * To set the ammount of the damage according to the 
     * health left
     */
    private void setHealthBar()
    {
        if (!isAlive)
        {
            return;
        }
        healthScript.enabled = true;
        // Passes the fraction of spawn health, for example 45 of 60 gives 0.75. On the killing hit
        // the value can be zero or negative.
        healthScript.setHealth(health / MAX_HEALTH);
    }

    /// <summary>
    /// Engages an unalerted unit: it faces the player, picks a random start delay of 1 to 3
    /// seconds, cuts short any walk-in tween and starts firing. A unit that has already engaged
    /// ignores the call.
    /// </summary>
    public void getAlert()
    {
        if (isFirstTime)
        {
            isFirstTime = false;
            transform.LookAt(targetTransform.position);
            startDelay = UnityEngine.Random.Range(1f, 3f);

            if (LeanTween.isTweening(gameObject))
            {
                LeanTween.cancel(gameObject);
                OnPositionReached();
            }
            startFiring();
        }
    }
   
	/// <summary>
	/// Still refreshes the bar and runs the first-hit engage even when Invulnerable blocks the
	/// damage. At zero or below it runs the death path; otherwise it plays the hit animation and
	/// recover returns the unit to idle after 0.4 s.
	/// </summary>
	public void setDamage(float damage)
    {
        if (!Invulnerable)
        {
            health -= damage;
        }
        
		setHealthBar();
        if (isFirstTime)
        {
            isFirstTime = false;

            if (LeanTween.isTweening(gameObject))
            {
                LeanTween.cancel(gameObject);
                OnPositionReached();
            }

            transform.LookAt(targetTransform.position);
            startFiring();
            // After 2 s, AlertAllUnits calls getAlert on every object tagged enemy, including this
            // one, which ignores the call because isFirstTime is already false.
            Invoke("AlertAllUnits", 2.0f);
            
        }
		// isAlive guards the death handling so counters change only once, however many
		// hits arrive after death.
		if (health <= 0)
        {
            if (isAlive)
            {
                LMC.g_enemyUnitsRemaining--;
                LMC.g_enemiesKilled++;
                Constants.UNITS_IN_SCENE--;
                // With one unit left after this kill, setkillShot checks again after 1.2 s and
                // sets the kill-shot flag only if the count is still 1.
                if (LMC.g_enemyUnitsRemaining == 1)
                {
                    StartCoroutine("setkillShot");
                }
                
                healthScript.enabled = false;
                if (Head != null)
                {
                    Head.SetActive(false);
                }
			    isAlive = false;
			    // Disabling the collider stops further trigger hits on the corpse.
			    transform.collider.enabled = false;
			
			    stopFiring();
			    stopMovement();
			    if(self!=null)
			    {
				    self.enabled = false;
			    }
                
                float distance = Vector3.Distance(playerScript.gameObject.transform.position, gameObject.transform.position);
                // Kills made more than 35 units from the player show the distance-shot HUD notice.
                if (distance > 35.0f)
                {
                    hud.ShowDistanceShot();
                }
                               
			    playDeathAnimation();
                // Cancels any walk-in or turn tween, so the corpse does not keep sliding.
                LeanTween.cancel(gameObject);
                if (Constants.currentMissionType == Constants.MissionType.KillTUnit)
                {
                    OnTUnitDeath();
                }
                if (OnEnemyKilled != null)
                {
                    OnEnemyKilled.Invoke();
                }
                // Started by name; it waits recycleDelay and then recycles the object.
                StartCoroutine("recycleSelf");
		    }
        }
		else
        {
            anim.setAnimState(SoldierAnimScript.A_HIT);
			StartCoroutine("recover");
		}
	}

    IEnumerator recover()
    {
        yield return new WaitForSeconds(0.4f);
        anim.setAnimState(SoldierAnimScript.A_IDLE);
    }

    /// <summary>
    /// Stops whichever chase coroutine matches the unit: the NavMesh one when an agent exists, the
    /// simple one otherwise.
    /// </summary>
    private void stopMovement()
    {
        if (this.self != null)
        {
            StopCoroutine("moveToTargetNavMesh");
        }
        else
        {
            StopCoroutine("moveToTargetSimple");
        }
    }

    IEnumerator recycleSelf()
    {
        yield return new WaitForSeconds(recycleDelay);
        this.Recycle();
    }

    /// <summary>
    /// Frees the spawn point unless the tutorial preference reads true, then plays a death sound.
    /// Units whose name contains Soldier take turns between deathSound and secondaryDeathSound
    /// through the static Constants.soundBool, which is shared by all units.
    /// </summary>
    public virtual void playDeathAnimation()
    {
        if (_point != null && !PreferenceManager.getGameTutorialShowin())
        {
            _point.isUsed = false;
        }
        if (name.Contains("Soldier"))
        {
            if (Constants.soundBool)
            {
                Methods.playSound(deathSound);
                Constants.soundBool = false;
            }
            else
            {
                Methods.playSound(secondaryDeathSound);
                Constants.soundBool = true;
            }
        }
        else
        {
            Methods.playSound(deathSound);
        }
    }

    IEnumerator setkillShot()
    {
        yield return new WaitForSeconds(1.2f);
        if (LMC.g_enemyUnitsRemaining == 1)
        {
            Constants.isKillShot = true;
        }
    }

	/// <summary>
	/// Firing loop: idle, wait startDelay, then every fireRate seconds while the player lives, face
	/// the player and check fireDistance. Non-commando units raycast forward up to 5000 units. On
	/// any hit they call OnGunFired and damage the player if the hit object's name contains Player,
	/// or if the player is above y = 3 and this unit's health render object is visible. Commandos
	/// only call OnGunFired.
	/// </summary>
	IEnumerator startFire()
    {
        anim.setAnimState(SoldierAnimScript.A_IDLE);
        yield return new WaitForSeconds(startDelay);
		while (!playerScript.isPlayerDead())
        {
            lookAtPlayer();
            PlayerDistance = getDistanceFromPlayer();
            if (PlayerDistance < fireDistance)
            {
                if (unitId != LMC.UnitId.COMMANDO)
                {
                    // The ray starts 1.5 units above the unit's origin rather than at its feet.
                    Vector3 firePos = new Vector3(transform.position.x, transform.position.y + 1.5f, transform.position.z);
                    Debug.DrawRay(firePos, transform.forward * 500, Color.red, 10);
                    RaycastHit hit;
                    if (Physics.Raycast(firePos, transform.forward, out hit, 5000f, layerMask))
                    {
                        Debug.Log("ColliderObject" + hit.collider.gameObject);
                        OnGunFired();
                        if (hit.collider.gameObject.name.Contains("Player"))
                        {
                            transform.LookAt(targetTransform.position);
                            playerScript.setDamage(fireDamage, false);
                        }
                            //to Shoot Player who is in front of rooks
                        else if (playerScript.gameObject.transform.position.y > 3 && healthScript.renderObject.renderer.isVisible)
                        {
                            transform.LookAt(targetTransform.position);
                            playerScript.setDamage(fireDamage, false);
                        }

                    }
                }
                else if (unitId == LMC.UnitId.COMMANDO)
                {
                    OnGunFired();
                }
			}
            else
            {
                Debug.Log("Distance" + PlayerDistance);
			}
            yield return new WaitForSeconds(fireRate);
		}

	}


    /// <summary>
    /// The first frame the player is within 10 units, this runs the same engage steps as setDamage
    /// but without the two-second alert broadcast.
    /// </summary>
    void Update()
    {

        if (getDistanceFromPlayer() < 10.0f && isFirstTime)
        {
            if (isFirstTime)
            {
                isFirstTime = false;

                if (LeanTween.isTweening(gameObject))
                {
                    LeanTween.cancel(gameObject);
                    OnPositionReached();
                }

                transform.LookAt(targetTransform.position);
                startFiring();

            }
        }
        else 
        {
            // From level 9 on, a living unit more than 50 units away chases by NavMesh; a new
            // coroutine starts on every such frame.
            if (isAlive && getDistanceFromPlayer() > 50.0f && PreferenceManager.getLevelNumber() > 8)
            {
                if (self != null)
                {
                    self.enabled = true;
                    self.stoppingDistance = stopDistance;
                    StartCoroutine("moveToTargetNavMesh");
                }
            }
        }
    }

	/// <summary>
	/// Straight-line distance to the player's object; it needs playerScript, which onSpawn sets.
	/// </summary>
	public float getDistanceFromPlayer(){
		return Vector3.Distance (transform.position, playerScript.gameObject.transform.position);
	}

    public virtual void OnGunFired()
    {
    }

    public virtual void OnStartingFire()
    {

    }

    /// <summary>
    /// Shows the flash at its captured scale, shrinks it to zero over 0.1 s and hides it at the
    /// end. It relies on onSpawn having captured MuzzleScale.
    /// </summary>
    public void animateMuzzle()
    {

        MuzzleFlash.SetActive(true);
        MuzzleFlash.transform.localScale = MuzzleScale;
        LeanTween.scale(MuzzleFlash, Vector3.zero, 0.1f).setOnComplete(onMuzzleComplete);
    }

    void onMuzzleComplete()
    {
        MuzzleFlash.SetActive(false);
    }

    public GameObject getTarget()
    {
        return target;
    }

    /// <summary>
    /// Counts a kill toward the mission only when the unit id, cast to int, matches UnitToKill_Id,
    /// and ignores kills after gameplay stops. With a total of 3, the third matching kill stops
    /// gameplay and completes the level.
    /// </summary>
    public void OnTUnitDeath()
    {
        if (Constants.hasGameplayStopped)
        {
            return;
        }
        if ((int)unitId == Constants.UnitToKill_Id)
        {
            Constants.UnitToKill_Count++;
            if (tUnitHalo != null)
            {
                tUnitHalo.SetActive(false);
            }
            if (Constants.UnitToKill_Count == Constants.Total_UnitToKill)
            {
                Constants.hasGameplayStopped = true;
                hud.switchHandler.OnLevelComplete();
            }
        }
    }

    /// <summary>
    /// PointAtoB escape run: it steers the agent to targetTransform each frame and escapes when the
    /// distance measured on the previous pass is 5 or less. When the player dies, the unit dies or
    /// gameplay stops, the agent is stopped.
    /// </summary>
    IEnumerator PABmoveToTargetNavMesh()
    {
        float distance = Vector3.Distance(transform.position, targetTransform.position);
        while (!playerScript.isPlayerDead() && isAlive && !Constants.hasGameplayStopped)
        {
            yield return new WaitForEndOfFrame();
            self.destination = targetTransform.position;
            if (distance <= EXIT_DISTANCE_OFFSET)
            {
                PABRecycle();
            }
            distance = Vector3.Distance(transform.position, targetTransform.position);
            yield return Methods._sync(this);
        }
        self.Stop();

    }

    /// <summary>
    /// The same escape run without an agent: it slerps toward the exit at rotationSpeed and moves
    /// forward at moveSpeed.
    /// </summary>
    IEnumerator PABmoveToTargetSimple()
    {
        float distance = Vector3.Distance(transform.position, targetTransform.position);
        while (!playerScript.isPlayerDead() && isAlive && !Constants.hasGameplayStopped)
        {
            yield return new WaitForEndOfFrame();
            transform.rotation = Quaternion.Slerp(transform.rotation,
                   Quaternion.LookRotation(targetTransform.position - transform.position), rotationSpeed * Time.deltaTime);
            transform.position += transform.forward * moveSpeed * Time.deltaTime;
            if (distance <= EXIT_DISTANCE_OFFSET)
            {
                PABRecycle();
            }
            distance = Vector3.Distance(transform.position, targetTransform.position);
            yield return Methods._sync(this);
        }
    }

    /// <summary>
    /// Counts an escape and removes the unit from UNITS_IN_SCENE. Any escape that brings the count
    /// to PAB_UnitToEscape or beyond stops gameplay and shows game over; the unit is recycled
    /// either way.
    /// </summary>
    private void PABRecycle()
    {
        Constants.PAB_CurrentEscapeCount++;
        Constants.UNITS_IN_SCENE--;
        if (Constants.PAB_CurrentEscapeCount >= Constants.PAB_UnitToEscape)
        {
            Constants.hasGameplayStopped = true;
            hud.gameOver();
        }
        this.Recycle();

    }

    /// <summary>
    /// Faces the player with only yaw kept, so the unit does not tilt toward a higher or lower
    /// player.
    /// </summary>
    public void lookAtPlayer()
    {
        transform.LookAt(playerScript.transform.position);
        transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
    }

    /// <summary>
    /// Calls getAlert on every object tagged enemy; each of those objects needs an EnemyScript
    /// component.
    /// </summary>
    private void AlertAllUnits()
    {
        GameObject[] alUnits = GameObject.FindGameObjectsWithTag("enemy");
        for (int i = 0; i < alUnits.Length; i++)
        {
            alUnits[i].GetComponent<EnemyScript>().getAlert();
        }
    }
}
