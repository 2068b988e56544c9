/*
 * Drives the in-game HUD for a Unity shooter: it turns button presses into player actions and
 * special powers, and keeps the power, health, coin, cash, level and enemy-count displays in step
 * with PreferenceManager and the shared Constants state. Special powers draw from the currentPower
 * pool, which is refilled to the stored maximum by Start, by closing the store or by spending a
 * coin. The power costs are set in updateHUD, so that call has to run before the costs mean
 * anything. Static events from the player, air strike, enemies and store are subscribed while the
 * component is enabled. Other HUD listeners are told about shield, missile, refill and air-strike
 * presses through this class's own static events. The pause, store, new-unit, game-over and
 * level-complete panels are shown and hidden here, together with the aim and crosshair objects.
 */
using UnityEngine;
using System.Collections;

public class HudScript : MonoBehaviour {

    /// <summary>
    /// Shield, missile and refill events are raised only while the game-tutorial preference reads
    /// false; onAirStrike is raised on every successful strike.
    /// </summary>
    public static event System.Action OnShieldPressed, OnMissilePressed,OnRefillBtnPressed,onAirStrike;

	public tk2dCamera hudCamera;
	public PlayerScript player;
	public AirStrikeScript airstrike;
	public PowerArtillery artillery;
	public PowerLaserMissile mine;
	
	public GameObject distaceShot;
	public GameObject headShot;
	
	public TextMesh txtCash,txtCoin,txtLvl,txtEnemyCount;
	
	public GameObject HealthBar;
	public GameObject PowerBar;
	public LevelCompleteFailScript levelFailComplete;
	public NewStoreScript store;

	public GameObject hudItems,gameItems;
	
	public GameObject aim;
	
	public GameObject TutorialPanel;
	public GameObject pausePanel;
	/// <summary>
	/// Lock flags that block a second shield or air strike. They are cleared by
	/// PlayerScript.OnShieldDisaled, and by the air-strike completion event or resetPowers.
	/// </summary>
	private bool isShieldOn, isAirstrikeOn;
	private float currentPower;
	/// <summary>
	/// Power cost of each special. These are ints that stay 0 until setPowerValues runs from
	/// updateHUD, so before that every power check passes.
	/// </summary>
	private int pAirstrikePower, pMinesPower, pInvulPower;
	
	public AudioSource plusBtnSound;
	public AudioSource airstrikeLaunchSound,minePlotSound,shieldSound;
	public GameObject gunReloadDialog;
	public GameObject crossHair;
	public GameObject sharkBite;
	bool isSharkMarkActive;
	public GameObject zoomScope;
	
	public GameObject newUnityScreen;
	public TextMesh newUnitName;
	
	public GameObject totalUnityScreen;
	public TextMesh totalUnitCount;

	public TorpedoLauncher torpedoScript;
	public tk2dUIItem btnTorpedo;
	public LevelSwitchHandler switchHandler;
	public PlayerControl2 playerCC;
	public GameObject FireItems;
	public GameObject countPanel,timePanel,pAbPanel;
	public GameTimer timerScript;

	/// <summary>
	/// Zoom animation state: Update moves the main camera FOV one degree per frame toward
	/// targetFov, staying between zoomFov (35) and defaultFov (60).
	/// </summary>
	private bool isZoomChanged;
	private float targetFov;
	private float defaultFov=60,zoomFov=35;
	/// <summary>
	/// Every += here has a matching -= in OnDisable, so the static events stop calling this HUD
	/// while it is disabled or destroyed.
	/// </summary>
	void OnEnable(){
		PlayerScript.OnShieldDisaled+=onShieldDisabled;
		PlayerScript.OnGameOver+=gameOver;
		AirStrikeScript.OnAirstrikeComplete+=OnAirStrikeComplete;
		EnemyScript.OnEnemyKilled+=OnEnemyKilled;
		NewStoreScript.OnStorePlayPressed+=onStoreClosed;
		
		btnTorpedo.OnClick+=OnTorpedoClicked;
	}
	void OnDisable(){
		PlayerScript.OnShieldDisaled-=onShieldDisabled;
		PlayerScript.OnGameOver-=gameOver;
		AirStrikeScript.OnAirstrikeComplete-=OnAirStrikeComplete;
		EnemyScript.OnEnemyKilled-=OnEnemyKilled;
		NewStoreScript.OnStorePlayPressed-=onStoreClosed;
		
		btnTorpedo.OnClick-=OnTorpedoClicked;
	}
	
	/// <summary>
	/// Toggles aim mode. If the fire controls were showing, they are hidden and the camera zooms
	/// back out to 60; otherwise they are shown and the camera zooms in to 35.
	/// </summary>
	public void AimPressed(){
        playerCC.Aim();
        if (FireItems.activeSelf)
        {
            FireItems.SetActive(false);
            targetFov = defaultFov;
            isZoomChanged = true;

        }
        else
        {
            FireItems.SetActive(true);
            targetFov = zoomFov;
            isZoomChanged = true;
        }
		
		
	}
	
	void Update () {
	    if(isZoomChanged){
            // Example: zooming in from 60 to 35 takes 25 frames of fieldOfView--. Each step is
            // checked against both targetFov and the 35/60 bounds, so the FOV never leaves that
            // range.
            if(playerCC.camMain.fieldOfView>targetFov){
                if(playerCC.camMain.fieldOfView>zoomFov){
                    playerCC.camMain.fieldOfView--;

                }else
                    isZoomChanged=false;
            }else if(playerCC.camMain.fieldOfView<targetFov){
                if(playerCC.camMain.fieldOfView<defaultFov){
                    playerCC.camMain.fieldOfView++;
                }else isZoomChanged=false;
            }
        }
	}

    public void missionStartFunctionality()
    {
        // Each mission type shows one of the count, time or point-A-to-B panels; KillTUnit and
        // KillNUnits both use the count panel. Any other type leaves the panels as they are.
        switch (Constants.currentMissionType)
        {
            case Constants.MissionType.KillTUnit:
                pAbPanel.SetActive(false);
                timePanel.SetActive(false);
                countPanel.SetActive(true);
                break;
            case Constants.MissionType.Timed:
                countPanel.SetActive(false);
                pAbPanel.SetActive(false);
                timePanel.SetActive(true);
                break;
            case Constants.MissionType.PointAtoB:
                countPanel.SetActive(false);
                pAbPanel.SetActive(true);
                timePanel.SetActive(false);
                break;
            case Constants.MissionType.KillNUnits:
                countPanel.SetActive(true);
                pAbPanel.SetActive(false);
                timePanel.SetActive(false);
                break;
        }
    }
	
	public void FirePressed(){
        playerCC.Fire();
	}
	
	public void OnTorpedoClicked(){
		// A torpedo needs a target object found by Methods.findEnemyInScene under "Ship" or
		// "Submarine". If neither is found, it logs and returns before any other check.
		if(!Methods.findEnemyInScene("Ship") && !Methods.findEnemyInScene("Submarine")){
			Debug.Log("No Ship or submarmine to attack");
			return;
		}
		
		// Also requires enemies remaining in LMC and at least one active "enemy"-tagged object,
		// and the launcher has to report Available.
		if(LMC.g_enemyUnitsRemaining>0 && getTotalEnemies()>0)
		if(torpedoScript.Available){
			mine.fireMissile(true);
			torpedoScript.launchTorpedo();
		}
	}
	
	
	
	void Start () {
		AdManager.showChartBoost();
		updatePowerCapacity();

		// The launcher gets the torpedo button object along with the timer constant.
		torpedoScript.initTorpedo(Constants.TORPEDO_TIMER,btnTorpedo.gameObject);
	}
	
	private void setCurrentSceneValue()
	{
		Constants.Current_Scene=Constants.Android_Scene.GAMEPLAY;
	}
	
	/// <summary>
	/// Returning from the store resumes play, clears the air-strike lock and shows the aim and
	/// crosshair again. It also refills currentPower to the stored maximum and re-enables player
	/// movement.
	/// </summary>
	public void onStoreClosed(){
		Methods.resumeGame();
        Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
		resetPowers();
		player.updatePlayerDetails();
		aim.SetActive(true);
		crossHair.SetActive(true);
		
		updatePowerCapacity();
		player.controlScript.isMovementDisabled=false;
	}
	
	public void startSpawning(){
	}
	
	public void showHud(){
		player.onShowHud();
	}
	private void ZoomButtonPressed(){
	}
	
	public void updateHUD(){
		UpdateEnemyCount();
		
		Methods.UpdateText(txtLvl,"Level:"+PreferenceManager.getLevelNumber().ToString());
		UpdateCoin();
		UpdateCash();
		setPowerValues();
	}
	private void updatePowerCapacity()
	{
		// Sets currentPower to full from the stored maximum and redraws the bar.
		currentPower=PreferenceManager.getPlayePower();
		updatePowerBar();
	}
	
	public void OnPausePressed(){
		// Only timed missions have a timer to pause; every mission type calls Methods.pauseGame.
		if (Constants.currentMissionType == Constants.MissionType.Timed) {
			timerScript.pauseTimer();
		}
		Methods.pauseGame();
	}
	
	public void OnResumePressed(){
		if (Constants.currentMissionType == Constants.MissionType.Timed) {
			timerScript.resumeTimer();
		}
        Methods.resumeGame();
	}

	public void disablePowerButtons(int[] ids) {

	}
	
	public void OnInvulPressed(){
		// Spends pInvulPower only when the pool covers it and no shield is already up. isShieldOn
		// stays true until the player raises OnShieldDisaled.
		if(currentPower>=pInvulPower){
			if(!isShieldOn){
				currentPower-=pInvulPower;
				updatePowerBar();
				player.enableShield();	
                isShieldOn=true;
				Methods.playSound(shieldSound);	

				if(!(PreferenceManager.getGameTutorialShowin()))
					if(OnShieldPressed!=null)
						OnShieldPressed();

			
			}
		}
		
	}
	
	
	public void OnAirStrikePressed(){
	
        if (currentPower >= pAirstrikePower)
        {
			// A strike already running blocks a new one. The lock is released by
			// OnAirstrikeComplete or by resetPowers, which is invoked 3 seconds after launch,
			// whichever comes first.
			if(!isAirstrikeOn){
				currentPower-=pAirstrikePower;
				updatePowerBar ();
				
				airstrike.launchStrike();
				isAirstrikeOn=true;
				Methods.playSound(airstrikeLaunchSound);
				Invoke("resetPowers",3);

               if (onAirStrike != null)
                    onAirStrike();
					
			}
        }
	
	}
	 
	public void OnLaserMissilePressed(){
        // Unlike the shield and air strike, the missile has no lock. It can fire repeatedly as
        // long as power remains and enemies are left in both LMC and the scene.
        if (currentPower >= pMinesPower && LMC.g_enemyUnitsRemaining > 0 && getTotalEnemies() > 0)
        {
			currentPower-=pMinesPower;
			updatePowerBar();
			int level=PreferenceManager.getLaserLevel();
			// Damage grows linearly with the upgrade level. For example, with a base of 50, level
			// 2 and 10 per level, LASER_DAMAGE becomes 70.
			Constants.LASER_DAMAGE=Constants.LASER_ATTACK_BASE_DAMAGE+level*Constants.SPECIAL_POWER_DAMAGE_UPGRADE;
			mine.fireMissile(false);
			Methods.playSound(minePlotSound);
			if(!(PreferenceManager.getGameTutorialShowin()))
				if(OnMissilePressed!=null)
					OnMissilePressed();
		
			
		}
	}
	
	/// <summary>
	/// Counts only active objects tagged "enemy", because FindGameObjectsWithTag skips inactive
	/// ones.
	/// </summary>
	public int getTotalEnemies(){
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("enemy");
		return enemies.Length;
	}

	public void On3(){
	}
	
	public void OnHealthBtnPressed(){
		
		// A refill costs one coin, and the coin is taken only when health is below the stored
		// maximum, so pressing at full health is free and does nothing.
		if(PreferenceManager.getPlayerCoins()>=1)
		{
			if(player.getHealth()<PreferenceManager.getPlayeHealth())
			{
				PreferenceManager.decrementPlayerCoins(1);
				player.setHealth(PreferenceManager.getPlayeHealth());
				Methods.stopSound(player.heartBeatSound);
				player.bloodEffect.gameObject.SetActive(false);
				updateHealthBar(PreferenceManager.getPlayeHealth());
				
				UpdateCoin();
				Methods.playSound(plusBtnSound);
			}
		}
			
	}
	
	public void OnPowerUpBtnPressed()
	{
        Debug.Log("Pressed");
		// Costs one coin and restores currentPower to the stored maximum. Nothing is charged when
		// the pool is already full.
		if(PreferenceManager.getPlayerCoins()>=1)
		{
			if(currentPower<PreferenceManager.getPlayePower ())
			{
				currentPower=PreferenceManager.getPlayePower ();
				PreferenceManager.decrementPlayerCoins(1);
				updatePowerBar ();
					
				UpdateCoin();
				Methods.playSound(plusBtnSound);
				if(!(PreferenceManager.getGameTutorialShowin()))
					if(OnRefillBtnPressed!=null)
						OnRefillBtnPressed();
			}
		}
			
	}
	
	
	
	private void OnEnemyKilled(){
		UpdateEnemyCount();
		
		// In point-A-to-B missions each kill counts toward PAB_UnitToKill. Reaching it marks
		// gameplay stopped and finishes the level through the switch handler.
		if(Constants.currentMissionType==Constants.MissionType.PointAtoB)
		{
						
			Constants.PAB_CurrentKillCount++;
			if(Constants.PAB_CurrentKillCount>=Constants.PAB_UnitToKill)
			{
				Constants.hasGameplayStopped=true;
				switchHandler.OnLevelComplete();
			}
			
		}
	}
	
	public void UpdateEnemyCount(){
	
			
		
		// KillNUnits shows LMC's remaining count. KillTUnit shows the target minus kills so far;
		// with a total of 10 and 3 killed it shows "7". Other mission types leave the text as it
		// is.
		if(Constants.currentMissionType==Constants.MissionType.KillNUnits)
			
			Methods.UpdateText(txtEnemyCount,LMC.g_enemyUnitsRemaining.ToString());
		else if(Constants.currentMissionType==Constants.MissionType.KillTUnit)
		
			Methods.UpdateText(txtEnemyCount,(Constants.Total_UnitToKill-Constants.UnitToKill_Count).ToString());
	
	
	
	}
	private void UpdateCoin(){
		Methods.UpdateText(txtCoin,PreferenceManager.getPlayerCoins().ToString());
	}
	private void UpdateCash(){
		Methods.UpdateText(txtCash,PreferenceManager.getPlayerCash().ToString());
	}
	
	private void OnAirStrikeComplete(){
		isAirstrikeOn=false;
	}
	
	private void onShieldDisabled(){
		isShieldOn=false;
	}
	
	private void updatePowerBar(){
		// The bar's x scale is the filled fraction. With a maximum of 100 and 40 left, the scale
		// is 0.4.
		PowerBar.transform.localScale=new Vector3(currentPower/ PreferenceManager.getPlayePower (),1,1);
	}
	
	public void updateHealthBar(float currentHealth){
		HealthBar.transform.localScale=new Vector3(currentHealth/ PreferenceManager.getPlayeHealth (),1,1);
	}
	
	private void setPowerValues(){
		// The checks run from the highest level down, so a level above LV_POWER_ADVANCED gets the
		// advanced cost, a level above 12 gets the intermediate cost, and any lower level gets the
		// primary cost. The same tiers apply to invulnerability and mines.
		if (PreferenceManager.getAirStrikeLevel() > STATCONSTANTS.LV_POWER_ADVANCED)
			pAirstrikePower = STATCONSTANTS.ADVANCED_POWER;
		else if(PreferenceManager.getAirStrikeLevel() > 12)
			pAirstrikePower = STATCONSTANTS.INTERMEDIATE_POWER;
		else
			pAirstrikePower = STATCONSTANTS.PRIMARY_POWER;
		
		if (PreferenceManager.getInvisiabilityLevel() > STATCONSTANTS.LV_POWER_ADVANCED)
			pInvulPower = STATCONSTANTS.ADVANCED_POWER;
		else if(PreferenceManager.getInvisiabilityLevel() > 12)
			pInvulPower = STATCONSTANTS.INTERMEDIATE_POWER;
		else
			pInvulPower = STATCONSTANTS.PRIMARY_POWER;
		
		if (PreferenceManager.getMinesLevel() > STATCONSTANTS.LV_POWER_ADVANCED)
			pMinesPower = STATCONSTANTS.ADVANCED_POWER;
		else	if(PreferenceManager.getMinesLevel() > 12)
			pMinesPower = STATCONSTANTS.INTERMEDIATE_POWER;
		else
			pMinesPower = STATCONSTANTS.PRIMARY_POWER;
		
		
	}
	
	/// <summary>
	/// Clears only the air-strike lock; the shield lock is left alone.
	/// </summary>
	public void resetPowers(){
		isAirstrikeOn=false;
	}
	
	public void onNewUnitSpawn(){
		newUnitName.text=Constants.NEW_UNIT_NAME;
		// Started by method name, so the coroutine can also be stopped by that name.
		StartCoroutine("showNewUnitDialogue");
	}
	
	private IEnumerator showNewUnitDialogue(){
		// WaitForSeconds uses scaled time, so a paused game with a zero time scale would hold the
		// dialog back.
		yield return new WaitForSeconds(3);
		
		// Zoom is undone before the dialog appears and the game pauses.
		if(player.controlScript.isZoomed){
			player.controlScript.ToggleZoom();
		}
		headShot.SetActive(false);
		newUnityScreen.SetActive(true);
		Methods.pauseGame();
	}
	
	private void onNewUnityContinue(){
		newUnityScreen.SetActive(false);
		Methods.resumeGame();
	}
	
	public void showTotalUnitsDialogue(){
		// The count is written before the screen is shown. onTotalUnityContinue copies the same
		// value into the HUD counter on dismissal.
		totalUnitCount.text=LMC.g_enemyUnitsRemaining.ToString();
		if(player.controlScript.isZoomed){
			player.controlScript.ToggleZoom();
		}
		totalUnityScreen.SetActive(true);
		Methods.pauseGame();
	}
	
	private void onTotalUnityContinue(){
		txtEnemyCount.text=LMC.g_enemyUnitsRemaining.ToString();
		totalUnityScreen.SetActive(false);
		Methods.resumeGame();
	}
	
	/// <summary>
	/// Called when the mission briefing closes; the count shown follows the mission just briefed.
	/// </summary>
	public void OnAimComplete(){
		UpdateEnemyCount();
	}
	
	
	
	/// <summary>
	/// gameOver and lvlComplete differ only in the value of Constants.isGameOver set before the
	/// shared result panel is shown.
	/// </summary>
	public void gameOver(){
		
		player.hitSprite.gameObject.SetActive(false);
		Constants.isGameOver=true;
		hudItems.SetActive(false);
		gameItems.SetActive(false);
		aim.SetActive(false);
		crossHair.SetActive(false);
		Methods.stopSound(player.deathSound);
		levelFailComplete.gameObject.SetActive(true);
	}
	
	public void lvlComplete(){
		
		player.hitSprite.gameObject.SetActive(false);
        Constants.isGameOver = false;
		hudItems.SetActive(false);
		gameItems.SetActive(false);
		aim.SetActive(false);
		crossHair.SetActive(false);
		Methods.stopSound(player.deathSound);
		levelFailComplete.gameObject.SetActive(true);
	}
	
	public void disableLvlComplete(){
		levelFailComplete.gameObject.SetActive(false);
		
		aim.SetActive(true);
		crossHair.SetActive(true);
	}
	
	public void showStore(){
		// Records that the store was opened from gameplay rather than from the menu before showing
		// it.
		Constants.StoreFromMenu=false;
		
		Constants.Current_Scene=Constants.Android_Scene.STORE;
		
		aim.SetActive(false);
		crossHair.SetActive(false);
		store.gameObject.SetActive(true);
	}

	
    public void ShowDistanceShot(){

    }
	
	public void ShowHeadShot(){
		headShot.SetActive(true);
        // Grows the label to twice its size over half a second. The completion callback then
        // starts a scale back to 1 and hides the label. Every call adds one to the stored headshot
        // count.
        LeanTween.scale(headShot, new Vector3(2f, 2f, 1), 0.5f).setOnComplete(onHeadTextShowComplete);
        PreferenceManager.upgradeHeadShots(1);
	}

    private void checkHeadShotsAchievements(){
		
		int headShots=PreferenceManager.getHeadShots();
		// Only counts of exactly 1, 5, 10 and 50 unlock anything; other values fall through.
		switch(headShots){
			
			case 1:PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_1");break;
			case 5:PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_2");break;
			case 10:PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_3");break;
			case 50:PlayServicesManager.UnlockAchievement("YOUR_ACHIEVEMENT_ID_4");break;
		}
	}

    private void onDistanceTextShowComplete()
    {
        LeanTween.scale(distaceShot, new Vector2(1, 1), 0.4f);
        distaceShot.SetActive(false);
    }
  private void onHeadTextShowComplete()
  {
      LeanTween.scale(headShot, new Vector2(1, 1), 0.4f);
      headShot.SetActive(false);
  }
	
	/// <summary>
	/// Hides every gameplay HUD element and shows the pause panel. onPauseNo reverses this, and
	/// onPauseYes leaves for the "Menus" scene.
	/// </summary>
	public void onBackPause(){
			aim.SetActive(false);
			crossHair.SetActive(false);
			Methods.pauseGame();
			hudItems.SetActive(false);
			gameItems.SetActive(false);
			pausePanel.SetActive(true);
			player.hitSprite.gameObject.SetActive(false);
		if (Constants.currentMissionType == Constants.MissionType.Timed) {
			timerScript.pauseTimer();
		}
	}
	
	public void onPauseYes(){
		// Play and the timer are resumed before the "Menus" scene is loaded.
		Methods.resumeGame();
		if (Constants.currentMissionType == Constants.MissionType.Timed) {
			timerScript.resumeTimer();
		}
		Application.LoadLevel("Menus");
	}
	
	public void onPauseNo(){
		if(isSharkMarkActive){
			isSharkMarkActive=false;
			sharkBite.SetActive(true);
		}
		
		// The aim stays hidden while the control script reports zoom.
		if(!player.controlScript.isZoomed)
			aim.SetActive(true);
		
		crossHair.SetActive(true);
		Methods.resumeGame();
		disableEnableHudCamera();
        // The HUD comes back only when the store is closed and the intro is not running, so
        // resuming cannot draw the HUD over either of them.
        if (!store.gameObject.activeSelf && !Constants.isIntro)
		{
			hudItems.SetActive(true);
			gameItems.SetActive(true);
		}
		pausePanel.SetActive(false);
		if (Constants.currentMissionType == Constants.MissionType.Timed) {
			timerScript.resumeTimer();
		}
	}
	
	public void disableEnableHudCamera()
	{
		// Turning the camera component off and on reruns its OnDisable/OnEnable. The OR then adds
		// the HUDLayer bit to the culling mask and leaves the other layer bits as they are.
		hudCamera.enabled=false;
		hudCamera.enabled=true;
		hudCamera.camera.cullingMask|=1<<LayerMask.NameToLayer ("HUDLayer") ;
	}
	
	public void enemyhealthBarsVisible(bool flag)
	{
		// Switches the HealthScript component on or off for each active "enemy"-tagged object;
		// objects without one are skipped.
		GameObject[] enemies=GameObject.FindGameObjectsWithTag("enemy");
		for(int i=0;i<enemies.Length;i++)
		{
			HealthScript healthScript=enemies[i].GetComponent <HealthScript>();
			if(healthScript!=null)
			{
				healthScript.enabled=flag;
			}
		}
		
	}
}
