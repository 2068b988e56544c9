/*
 * Holds the player's health and reacts to what hits the player. Enemy rocket and big-MG
 * projectiles found by trigger contact feed setDamage, which updates the HUD health bar and plays
 * hit or low-health effects. At or below zero health, unless immortal, it locks controls and
 * raises OnGameOver after gameOverdelay. A timed shield blocks all damage while active and raises
 * OnShieldDisaled when it expires. The component also moves the player, keeps the spawner's list
 * of nearby spawn points in step with trigger enter and exit, and slides the gun object in and
 * out.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class PlayerScript : MonoBehaviour {
	
	/// <summary>
	/// Seconds added to the stored invisibility level to get the shield's lifetime in
	/// disableShield.
	/// </summary>
	private const float SHIELD_OFFSET_TIME = 5;
	private const float SHIELD_TWEEN_TIME = 2;
	private const float MAX_HEALTH = 100;
	private float shieldTime =5;
	public Timer timer;
	public EnemySpawnManager spawnManager;
	public HudScript hudScript;
	public GameObject blast;
	public bool immortal;
	public GameObject guns;
	public MouseLook controlScript;
	public GameObject shield;
	public GameObject HUDItems;
	public GameObject GameItems;
	public float dirNum;
	public bool isHit;
	public AudioSource completeSound;
	private EnemyRocketScript hitRocket;
	private Bullet hitMg;
	private RWSP_Rocket samRocket;
	private float health;
	private bool isDead;
	public Transform movTransform;
	private Vector3 startLocalPos;
	private float offsetForShake = -1;
	private NavMeshAgent self;
	private bool isShieldEnabled;
	public tk2dSpriteAnimator BloodSplat;
	public GameObject ShieldCyclone;
	public GameObject GreenShield;
	public CheckPointGuns[] GunsCheckPoint;
	public tk2dSprite hitSprite;
	private float hitTweenTime = 0.2f;
	private bool isHitSpriteAnimating;
	public CameraShake shake;
	public GameObject sharkMark;
	public float gameOverdelay;
	public ShipWobble wobble;
	public tk2dSprite bloodEffect;
	public AudioSource[] hitSounds;
	public AudioSource deathSound;
	public AudioSource heartBeatSound;

	public CNJoystick StickMove;
	public CNJoystick StickRorate;

	private EnemySpawnManager spawner;
	private EnemySpawnManager tempSpawner;

	private float _ThresholdDistance = 10.0f;

	public static event Action OnShieldDisaled;
	public static event Action OnGameOver;

	// Use this for initialization
	void Start () {
		updateStartingHealth();
		self = GetComponent<NavMeshAgent>();
	}

	void OnEnable()
	{
		// Each stick is disabled and enabled twice, which runs its enable and disable callbacks
		// twice and leaves it enabled.
		ResetJoystick();

		if(PreferenceManager.getGameTutorialShowin())
		{

		}
		else
		{
			// Until the tutorial has been shown, the sticks stay disabled here after ResetJoystick
			// enabled them.
			StickMove.enabled = false;
			StickRorate.enabled = false;
		}
	}

	void OnDisable()
	{
	}


	private void ResetJoystick() 
	{
		StickMove.enabled = false;
		StickRorate.enabled = false;

		StickMove.enabled = true;
		StickRorate.enabled = true;

		StickMove.enabled = false;
		StickRorate.enabled = false;
		
		StickMove.enabled = true;
		StickRorate.enabled = true;
	}
	
	private void updateStartingHealth()
	{
		health = PreferenceManager.getPlayeHealth();
		hudScript.updateHealthBar(health);
	}
	
	public void onMovementComplete()
	{
	}
	
	// Update is called once per frame
	void Update () {
		offsetForShake *= -1;
		// Moves 0.000001 units right, then left on the next frame, so the net displacement over
		// two frames is zero.
		transform.Translate(0.000001f * offsetForShake, 0, 0);
	}
	
	public void CalculateEnemyDirection(Transform target)
	{
		BloodSplat.Play();
	}
	
	private float AngleDir(Vector3 fwd, Vector3 targetDir, Vector3 up)
	{
		// Returns the sign of the cross product's component along up. With fwd (0,0,1), targetDir
		// (1,0,0) and up (0,1,0) the cross is (0,1,0), so the result is 1; parallel vectors give
		// 0.
		Vector3 right = Vector3.Cross(fwd, targetDir);
		float dir = Vector3.Dot(right, up);
		
		if(dir > 0.0)
		{
			return 1.0f; 
		}
		else if(dir < 0.0)
		{
			return -1.0f;
		}
		else
		{ 
	         return 0.0f; 
	    }
	}
	
	private void gameoverFunctionality ()
	{
		hudScript.enemyhealthBarsVisible(false);
		hudScript.hudItems.SetActive(false);
		hudScript.gameItems.SetActive(false);
		// The HUD and game items are hidden first; the game-over event follows after gameOverdelay
		// seconds.
		Invoke("showGameOver", gameOverdelay);
	}
	
	private void ShowBlast()
	{
		blast.SetActive(true);
		Invoke("showGameOver", gameOverdelay);
	}

	
	private void showGameOver()
	{
		sharkMark.SetActive(false);
		hitSprite.gameObject.SetActive(false);

		if(OnGameOver != null)
		{
			OnGameOver();
		}
	}
	
	private void loadLoadingScene()
	{
		Application.LoadLevel("LoadingScene");
	}

	private void OnTriggerEnter(Collider collider)
	{ 
		// Checking for Trigger Arrows TAg
		if(collider.name.Equals("ReachArrow"))
		{
			hudScript.TutorialPanel.GetComponent<TutorialScript>().PiontReached();
		}
		// Checking for Spawn Point
		else if(collider.gameObject.tag.Equals("SpawnPoint"))
		{			
			Debug.Log("Point Found");
			Debug.Log("Distance" + Vector3.Distance(collider.gameObject.transform.position, transform.position));
			// A spawn point is added only if it has a SpawnPoint component, lies more than
			// _ThresholdDistance (10) units away at contact, and a spawner was set by moveplayer.
			if( collider.gameObject.GetComponent<SpawnPoint>() != null && Vector3.Distance(collider.gameObject.transform.position, transform.position) > _ThresholdDistance && spawner  != null )
			{
				Debug.Log("PointAdded");
				spawner.spawnPointArray.Add(collider.gameObject);
			}
		}
		else
		{
			hitRocket = collider.GetComponent(typeof(EnemyRocketScript)) as EnemyRocketScript;

			if(hitRocket!=null)
			{
				Debug.Log("Rocket damage : "+hitRocket.getDamage());
				setDamage(hitRocket.getDamage(),false);
				hitRocket.explode();
			}
			
			EnemyBigMgBulletScript hitBigMg = collider.GetComponent(typeof(EnemyBigMgBulletScript)) as EnemyBigMgBulletScript;
			
			if(hitBigMg!=null)
			{
				Debug.Log("Big Mg damage : "+hitBigMg.getDamage());
				setDamage(hitBigMg.getDamage(),false);
				hitBigMg.explode();
			}
			
			// Bullet and RWSP_Rocket hits are only logged here; they do not call setDamage.
			hitMg = collider.GetComponent(typeof(Bullet)) as Bullet;
			
			if(hitMg!=null)
			{
				Debug.Log("Mg damage : "+hitMg.getBulletDamage());
			}
			
			samRocket = collider.GetComponent(typeof(RWSP_Rocket)) as RWSP_Rocket;
			
			if(samRocket!=null)
			{
				Debug.Log("Mg damage : "+samRocket.damage);
			}
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		// Mirrors OnTriggerEnter, so spawn points the player leaves are dropped from the spawner's
		// list.
		if(other.GetComponent(typeof(SpawnPoint)) != null && spawner != null)
		{
			spawner.spawnPointArray.Remove(other.gameObject);
		}
	}
	
	public void setDamage(float pDamage, bool isKilShot)
	{
		// Once the player is dead, every later hit is ignored, so the death handling runs only
		// once.
		if(isDead)
		{
			return;
		}

		// With the shield up the whole hit is skipped, including the HUD update, sounds and
		// Constants.isGotHit.
		if(!isShieldEnabled)
		{
			// Health drops only once the tutorial has been shown; before that, the bar and hit
			// effects still update at unchanged health.
			if(PreferenceManager.getGameTutorialShowin())
			{
				health -= pDamage;
			}


			hudScript.updateHealthBar(health);
			Constants.isGotHit = true;
			if(health<=0)
			{
				// With immortal set, health can stay at or below zero without death, and further
				// hits keep lowering it.
				if(!immortal)
				{
					hitSprite.gameObject.SetActive(true);
					isDead=true;
					controlScript.disableFireControl();
					controlScript.isMovementDisabled = true;
					controlScript.disableAimIcon();
					bloodEffect.gameObject.SetActive(false);
					Methods.stopSound(heartBeatSound);
					Methods.playSound(deathSound);
					// A kill shot delays the game-over sequence by 2 seconds instead of starting
					// it at once.
					if(!isKilShot)
						gameoverFunctionality();
					else 
						Invoke("gameoverFunctionality",2);
				}
			}
			else{
				// Below 30 health the heartbeat and blood overlay start; hideGuns or death stops
				// them again.
				if(health<30)
				{
					Methods.playSound(heartBeatSound);
					bloodEffect.gameObject.SetActive(true);
				}
				// Random.Range with int arguments excludes the upper bound, so any index from 0 to
				// hitSounds.Length - 1 can be picked.
				Methods.playSound(hitSounds[UnityEngine.Random.Range(0, hitSounds.Length)]);
				animateHitEffect();
			}
		}
	}

	private void wobbleShop()
	{
		shake.shakeCamera();
	}
	
	public bool isPlayerDead()
	{
		return isDead;
	}

	public void moveplayer(Transform moveTransForm, EnemySpawnManager spawn)
	{
		Constants.isPlayerMoving=true;
		// Stored for OnTriggerEnter and OnTriggerExit to add and remove spawn points.
		spawner = spawn;
		moveTransForm.gameObject.SetActive(true);
		moveToNewPosition(moveTransForm, spawn);
	}

	public void directStart()
	{
		AdManager.HideAdmobBanner();

		Constants.currentMissionType = Constants.getMissionType();
		Constants.currentMissionType = Constants.MissionType.KillNUnits;

		Constants.hasGameplayStopped = false;
		Constants.getHud().missionStartFunctionality();
		Methods.stopSound(completeSound);
		Constants.isPlayerMoving=false;
		hudScript.onStoreClosed();
		hudScript.showHud();
		hudScript.startSpawning();
		StartCoroutine("totalUnitsShow");

		// Before the tutorial has been shown, this logs the tutorial design event and opens the
		// tutorial panel after 3 seconds; totalUnitsShow then does nothing.
		if(!PreferenceManager.getGameTutorialShowin())
		{ 
			Constants.EventStringTutorial= "Tutorial";
			SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
			Debug.Log("Show tutorial 1");
			StartCoroutine("startTutorial");
		}
	}

	private IEnumerator totalUnitsShow()
	{
		yield return new WaitForSeconds(3.0f);
		if(PreferenceManager.getGameTutorialShowin())
		{
			hudScript.showTotalUnitsDialogue();
		}
	}

	
	private IEnumerator startTutorial()
	{
		yield return new WaitForSeconds(3.0f);
		hudScript.TutorialPanel.SetActive(true);
	}
	
	private void moveToNewPosition(Transform targetTransform, EnemySpawnManager spawner)
	{
		transform.position = targetTransform.position;
		controlScript.transform.localEulerAngles = Vector3.zero;
		transform.eulerAngles = targetTransform.eulerAngles;
		
		Methods.stopSound(completeSound);
		Constants.isPlayerMoving=false;
		tempSpawner=spawner;
	}
	
	public string GetLast(string source,  int tail_length) 
	{ 
		// Returns the last tail_length characters, so ("abcdef", 2) gives "ef". A length at or
		// above the string's length returns source unchanged, and a negative length makes
		// Substring throw.
		if(tail_length >= source.Length)
		{
			return source;
		}
		return source.Substring(source.Length - tail_length);
	}
	
	public string GetIst(string source, int head_length) 
	{ 
		if(head_length >= source.Length) 
		{
			return source;
		}
		return source.Substring(0, head_length); 
	}

	public void updatePlayerDetails()
	{
		updateStartingHealth();
		controlScript.updateGunAndRate();
		// Requires an earlier moveplayer call, which sets tempSpawner; before that call it is
		// null.
		tempSpawner.gameObject.SetActive(true);
		tempSpawner.startSpawning();
		showGuns();
	}


	public void hideGuns()
	{
		Methods.stopSound(heartBeatSound);
		bloodEffect.gameObject.SetActive(false);
		HUDItems.SetActive(false);
		hudScript.gameItems.SetActive(false);
		// Fire control is cut after 1 second while the guns slide down to local Z -2.13 over 3
		// seconds.
		Invoke("dFire",1);
		LeanTween.moveLocalZ(guns, -2.13f,3);
	}
	
	private void dFire()
	{
		controlScript.disableFireControl();
	}
	
	public void showGuns()
	{
		// Fire control and the timer start only when this 2-second slide to local Z -0.028
		// completes.
		LeanTween.moveLocalZ(guns, -0.028f,2).setOnComplete(onShowGunComplete);
		transform.localEulerAngles = new Vector3(1,0,0);
		guns.SetActive(true);
	}
	
	public void onShowGunComplete()
	{
		controlScript.enableFireControl();
		timer.startTime();
	}
	
	public void onShowHud()
	{
		hudScript.updateHUD();
		hudScript.disableEnableHudCamera();
		HUDItems.SetActive(true);
		GameItems.SetActive(true);
		if(PreferenceManager.getGameTutorialShowin())
		{
			GameItems.SetActive(true);
		}
	}

	public void enableShield()
	{
		// A call while the shield is already up does nothing and does not extend its time.
		if(!isShieldEnabled)
		{
			// A shield taken again while the last one shrinks ends that shrink and its hiding.
			StopCoroutine("disableShieldCyclone");
			LeanTween.cancel(shield);
			ShieldCyclone.SetActive(true);
			GreenShield.SetActive(true);
			isShieldEnabled=true;
			LeanTween.scale(shield, Vector3.one, SHIELD_TWEEN_TIME);
			StartCoroutine("disableShield");
			StartCoroutine("spinShield");
		}
	}
	
	private IEnumerator spinShield()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();
			shield.transform.Rotate(0, 10*Time.deltaTime, 0);
			yield return Methods._sync(this);
		}
	}
	
	private IEnumerator disableShield()
	{
		// Shield lifetime is the invisibility level plus 5 seconds, so level 3 gives 8 seconds.
		// Damage is blocked until then; the 2-second shrink that follows no longer protects.
		yield return new WaitForSeconds (PreferenceManager.getInvisiabilityLevel()+SHIELD_OFFSET_TIME);
		isShieldEnabled=false;

		LeanTween.scale(shield, Vector3.zero, SHIELD_TWEEN_TIME);
		StopCoroutine("spinShield");
		StartCoroutine("disableShieldCyclone");

		if(OnShieldDisaled != null)
		{
			OnShieldDisaled();
		}
	}
	
	private IEnumerator disableShieldCyclone()
	{
		yield return new WaitForSeconds (SHIELD_TWEEN_TIME);
		ShieldCyclone.SetActive(false);
		GreenShield.SetActive(false);
	}
	
	public void setHealth(float pValue)
	{
		health = pValue;
	}

	public float getHealth()
	{
		return health;
	} 

	private void animateHitEffect()
	{
		// A hit during a running flash restarts its coroutine, so the hit sprite stays up for 0.2
		// seconds after the latest hit.
		if(!isHitSpriteAnimating)
		{
			onHitStart();
		}
		else 
		{
			StopCoroutine("hitEffectRoutine");
			hitSprite.gameObject.SetActive(false);
			onHitStart();
		}
	}
	
	private void onHitStart()
	{
		isHitSpriteAnimating = true;
		hitSprite.gameObject.SetActive(true);
		StartCoroutine("hitEffectRoutine");
	}
	
	private IEnumerator hitEffectRoutine()
	{
		yield return new WaitForSeconds(hitTweenTime);
		hitSprite.gameObject.SetActive(false);
		isHitSpriteAnimating = false;
	}

	public void seeAtEnemy()
	{
	}

	private void onSeeAtEnemyEnd()
	{
		controlScript.resetRotations();
		controlScript.isMovementDisabled = false;
	}
}
