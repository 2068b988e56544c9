/*
 * Runs the first-play tutorial as a chain of steps. A show step pauses through hud, opens a
 * dialog, starts a bouncing arrow and enables only the control it needs. The matching input event
 * or button callback hides it, resumes and schedules the next step with Invoke. Order: welcome,
 * movement, point reached, zoom, look around with a second wave, missile, then kills drive shield,
 * third wave, air strike and completion. Each step appends a tag to Constants.EventStringTutorial
 * and logs it. Completion records the tutorial as shown, so later runs deactivate the object at
 * once.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	
	public PlayerScript player;
	public HudScript hud;

    public GameObject bg;
	
	public GameObject welcomeDialog;
    public GameObject moveDialog;

    public GameObject tutorialCompleteDialog;

    public GameObject instructionDialogue;

    public GameObject missileDialog;

    public GameObject instructionArrow;
    public GameObject missileArrow;

    public GameObject zoomPanel;
    public GameObject zoomArrow;
	public GameObject MovementArrow;
    public GameObject zoomOutPanel;

    public GameObject btnAirstrike;
    public GameObject btnInVul;
    public GameObject btnMines;
    public GameObject btnZoom;
    public GameObject BtnFire;
    public GameObject btnTorpedo;
    public GameObject btnHealthUp;
    public GameObject btnPowerUp;


    public GameObject tutorial2Dialog;
    public GameObject paratrooperDialog;

    public GameObject paraArrows;

    public GameObject JoyStickArrow;
    public GameObject AirStrikeArrownew;

    public GameObject JoyStickArrowRotate;

    public CNJoystick StickMove;
    public CNJoystick StickRorate;

    private const int TOTAL_ENEMIES = 4;
    private const float SECOND_WAVE_DELAY = 0.1f;
    private const float MISSILE_DIALOG_DELAY = 3.0f;

    private EnemySpawnManager spawnManager;

    /// <summary>
    /// Counts every enemy death reported while subscribed; EnemyKilled picks the next step from its
    /// value.
    /// </summary>
    private int killCounter;

    public AudioSource alarmSound;

    public MoveHeli heliMove;
    public GameObject reachArrow;
    public GameObject reachInArrow;

    public GameObject playerViewPort;

    public GameObject tutorialColliders;
    public GameObject OtherColldiers;

    bool zoomDialogShown = false;
	
	void Start () {
	
	}
	
	void OnEnable()
	{
        // The tutorial runs only while the preference says it has not been shown; otherwise the
        // object turns itself off.
        if (!PreferenceManager.getGameTutorialShowin())
        {
            // Requires an object tagged SpawnManager that carries an EnemySpawnManager; the spawn
            // and completion steps use it.
            spawnManager = GameObject.FindGameObjectWithTag("SpawnManager").GetComponent<EnemySpawnManager>();

            // Both sticks stay off until their steps turn them on: StickMove in
            // showMovementDialog, StickRorate in showZoomOutDialogue.
            StickMove.enabled = false;
            StickRorate.enabled = false;

            playerViewPort.SetActive(false);
            Invoke("showWelcome", 1.0f);

            tutorialColliders.SetActive(true);
            OtherColldiers.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
	
    void showWelcome()
    {
        welcomeDialog.SetActive(true);
        hud.OnPausePressed();
        disableAllBtns();

		// Subscriptions begin here rather than in OnEnable, so no input drives a step before the
		// welcome dialog. OnDisable removes them, and removing a handler that was never added is a
		// no-op.
		EnemyScript.OnEnemyKilled += EnemyKilled;

        HudScript.OnShieldPressed += OnShieldCompleted;
        HudScript.OnMissilePressed += OnMissileFired;

        PlayerControl2.onAimPressed += onZoomIn;
        JoyStickHandler.onJoyStickRotate += onZoomOut;

        PlayerControl2.onJoyStickMoved += onJoyStickMoved;

        HudScript.onAirStrike += onAirStrike;

        // The tutorial mission counts TOTAL_ENEMIES (4) enemies.
        LMC.g_enemyUnitsRemaining = TOTAL_ENEMIES;
        Constants.totalEnemies = TOTAL_ENEMIES;
    }

	void OnDisable()
	{
		EnemyScript.OnEnemyKilled -= EnemyKilled;
		HudScript.OnShieldPressed -= OnShieldCompleted;
        HudScript.OnMissilePressed -= OnMissileFired;
        PlayerControl2.onAimPressed -= onZoomIn;
        JoyStickHandler.onJoyStickRotate -= onZoomOut;
        PlayerControl2.onJoyStickMoved -= onJoyStickMoved;
        HudScript.onAirStrike -= onAirStrike;
	}

    void showTutorialTwo()
    {
        hud.OnPausePressed();
        tutorial2Dialog.SetActive(true);
    }

    void onTutorial2DialogPressed()
    {
        enableAllBtns();
        tutorial2Dialog.SetActive(false);
        hud.OnResumePressed();
        bg.SetActive(false);
    }
	
    /// <summary>
    /// Ends the welcome step; the buttons stay disabled, and showMovementDialog follows three
    /// seconds later.
    /// </summary>
    public void OnWelcomeContinuePressed()
    {
        hud.OnResumePressed();
        welcomeDialog.SetActive(false);
        bg.SetActive(false);
        hud.onStoreClosed();
        disableAllBtns();
        
        Invoke("showMovementDialog", 3f);
    }

    public void showZoomDialogue()
    {
        hud.OnPausePressed();
        zoomPanel.SetActive(true);

        btnZoom.collider.enabled = true;
        zoomArrow.SetActive(true);
        // setUseEstimatedTime makes LeanTween run on real time, so the arrow keeps bouncing
        // regardless of Time.timeScale during the pause.
        LeanTween.moveY(zoomArrow, zoomArrow.transform.position.y - 50f, 0.2f).setLoopPingPong().setUseEstimatedTime(true);
        btnZoom.collider.enabled = true;

        // This is the only spawn before spawnSecondWave.
        spawnManager.tutorialSpawn(1, 0, 0, true, false);
    }

    public void showZoomOutDialogue()
    {
        // The tag string only grows: after showMovementDialog and PiontReached it ends in
        // ":JoyStick:Arrow", and each log sends the whole path so far.
        Constants.EventStringTutorial += ":LookAround";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
       
        hud.OnPausePressed();

        // Invoke counts scaled time, so this 0.1 s wave delay elapses only while Time.timeScale is
        // above zero.
        Invoke("spawnSecondWave", SECOND_WAVE_DELAY);
        
        zoomOutPanel.SetActive(true);
        JoyStickArrowRotate.SetActive(true);
        btnZoom.collider.enabled = true;

        StickRorate.enabled = true;

        LeanTween.moveLocalX(JoyStickArrowRotate, 180, 0.3f).setLoopPingPong().setUseEstimatedTime(true);
    }

    public void showMovementDialog()
    {

        Constants.EventStringTutorial += ":JoyStick";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);

        hud.enemyhealthBarsVisible(false);

        bg.SetActive(true);
        moveDialog.SetActive(true);
       
        hud.OnPausePressed();
        
        JoyStickArrow.SetActive(true);
        // The arrow ping-pongs between its current local x and -190.
        LeanTween.moveLocalX(JoyStickArrow, -190, 0.4f).setLoopPingPong().setUseEstimatedTime(true);
       
        reachArrow.SetActive(true);
        LeanTween.moveLocalY(reachInArrow, 2, 0.2f).setLoopPingPong().setUseEstimatedTime(true);

        StickMove.enabled = true;

        
    }

    public void OnTouchContinuePressed()
    {
        bg.SetActive(false);
        moveDialog.SetActive(false);

		player.controlScript.isMovementDisabled = false;
        hud.OnResumePressed();
        hud.enemyhealthBarsVisible(true);
        
        // Only the fire button comes back here; the other buttons stay disabled from the welcome
        // step.
        BtnFire.collider.enabled = true;
    }

	public void spawnEnemiesForTutorial()
	{

	}

	void EnemyKilled()
	{

        // Kill steps: 1 sounds the alarm, 2 schedules the shield dialog, 4 the third wave and 7
        // the completion dialog. Other counts only log or do nothing.
        killCounter++;

        switch (killCounter)
        {
			
			case 1:
                Methods.playSound(alarmSound);
                Constants.EventStringTutorial += ":FireEnemy1";
                SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
				break;

            case 2:
                Constants.EventStringTutorial += ":FireEnemy2";
                SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
                Invoke("showShieldDialog", 4f);
                break;

            case 3:
                Constants.EventStringTutorial += ":FireEnemy3";
                SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
                break; ;

            case 4:
                Invoke("spawnThirdWave", 2f);
                break;
            
            case 7:
                Invoke("showTutorialCompleteDialog", 2f);
                break;
        }
	}

    private void showParatrooperDialog()
    {
        Constants.EventStringTutorial += ":AirStrike";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
        hud.OnPausePressed();
        // Only the air-strike button is enabled for this step.
        enableCollider(btnAirstrike, true);
        bg.SetActive(true);
        paratrooperDialog.SetActive(true);
    }

    private void OnParaContinue()
    {
        hud.OnResumePressed();
        bg.SetActive(false);
        paratrooperDialog.SetActive(false);

        AirStrikeArrownew.SetActive(true);
        // The arrow to the air-strike button stays until the onAirStrike event hides it.
        LeanTween.moveLocalX(AirStrikeArrownew, 310, 0.4f).setLoopPingPong().setUseEstimatedTime(true);

    }

    private void onAirStrike()
    {
        AirStrikeArrownew.SetActive(false);
    }

    private void showKillShotDialog()
    {
       
    }

    private void OnKillShotContinuePressed()
    {
       
    }

    private void onZoomIn()
    {
        Constants.EventStringTutorial += ":Aim";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
        
        hud.OnResumePressed();
        zoomArrow.SetActive(false);
        zoomPanel.SetActive(false);

        // Turning off the zoom collider stops further presses; showZoomOutDialogue turns it on
        // again one second later.
        btnZoom.collider.enabled = false;

        Invoke("showZoomOutDialogue",1f);
    }

    private void onZoomOut()
    {
        hud.OnResumePressed();
        JoyStickArrowRotate.SetActive(false);
        zoomOutPanel.SetActive(false);
        btnZoom.collider.enabled = false;
    }

    private void onJoyStickMoved()
    {
        // Runs on every stick move; hiding arrows that are already hidden has no effect.
        MovementArrow.SetActive(false);
        JoyStickArrow.SetActive(false);

        if (!zoomDialogShown)
        {
            zoomDialogShown = true;
        }
    }

    public void PiontReached()
    {
        // Called when the player reaches the marked point; after three seconds the zoom step
        // begins.
        Constants.EventStringTutorial += ":Arrow";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
        reachArrow.SetActive(false);
        Invoke("showZoomDialogue", 3f);
    }

    private void OnShieldCompleted()
    {
        // Closing the shield step turns its button back off, so the button works only while the
        // dialog is up.
        enableCollider(btnInVul, false);
        instructionDialogue.SetActive(false);
        instructionArrow.SetActive(false);
        hud.OnResumePressed();
    }
	
	private void spawnSecondWave()
	{
		// Three tutorialSpawn calls that differ only in the third argument; the missile dialog
		// follows three seconds later.
		spawnManager.tutorialSpawn(1, 0, 3, true, false);
        spawnManager.tutorialSpawn(1, 0, 1, true, false);
        spawnManager.tutorialSpawn(1, 0, 2, true, false);


        Invoke("missileDialogShow", 3f);
	}
	
	private void spawnThirdWave()
	{
		// Same three spawns as the second wave in a different order, followed three seconds later
		// by the air-strike dialog.
		spawnManager.tutorialSpawn(1, 0, 3, true, false);
        spawnManager.tutorialSpawn(1, 0, 2, true, false);
        spawnManager.tutorialSpawn(1, 0, 1, true, false);
        Invoke("showParatrooperDialog", 3f);
	}

    private void missileDialogShow()
    {
        Constants.EventStringTutorial += ":Missile";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
        hud.enemyhealthBarsVisible(false);
        enableCollider(btnMines, true);
        bg.SetActive(false);
        missileDialog.SetActive(true);
        missileArrow.SetActive(true);
        // moveX works in world position, so the arrow swings between its start and a point 50
        // units to the left.
        LeanTween.moveX(missileArrow, missileArrow.transform.position.x - 50f, 0.2f).setLoopPingPong().setUseEstimatedTime(true); 
        hud.OnPausePressed();


        
    }

    private void OnMissileFired()
    {
        enableCollider(btnMines, false);
        hud.enemyhealthBarsVisible(true);
        missileDialog.SetActive(false);
        missileArrow.SetActive(false);
        hud.OnResumePressed();
    }
	
	public void showShieldDialog()
	{
        Constants.EventStringTutorial += ":Shield";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
        enableCollider(btnInVul, true);
        bg.SetActive(false);
        instructionDialogue.SetActive(true);
        instructionArrow.SetActive(true);
        LeanTween.moveLocalX(instructionArrow, 300, 0.3f).setLoopPingPong().setUseEstimatedTime(true);
        hud.OnPausePressed();

	}
	
	public void OnRojerThat()
	{
        hud.OnResumePressed();
        instructionArrow.SetActive(false);
        instructionDialogue.SetActive(false);
	}
	
	public void showTutorialCompleteDialog()
	{
        bg.SetActive(true);
        // Marks the tutorial as shown now, so later runs skip it even if the continue button is
        // never pressed.
        PreferenceManager.setGameTutorialShown();
        hud.OnPausePressed();
        tutorialCompleteDialog.SetActive(true);

        PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_PLACEHOLDER");

        Constants.EventStringTutorial += ":Trainingcomplete";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.EventStringTutorial);
	}

    public void onTutorialContinuePressed()
    {
        bg.SetActive(false);
        hud.OnResumePressed();
        tutorialCompleteDialog.SetActive(false);
        // lvlComplete is scheduled while this object is still active; an Invoke already pending
        // still runs after the object is deactivated.
        Invoke("lvlComplete", 1);
        gameObject.SetActive(false);

        PreferenceManager.setGameTutorialShown();

        enableAllBtns();
    }

    public void lvlComplete()
    {
        Methods.stopSound(alarmSound);
        // Stops the alarm started on the first kill and hands completion to the spawn manager.
        spawnManager.callLevelComplete();

    }
	
	private void disableAllBtns()
	{
        enableCollider(btnInVul, false);
        enableCollider(btnMines, false);
        enableCollider(btnHealthUp, false);
        enableCollider(btnPowerUp, false);
        enableCollider(btnAirstrike, false);
        enableCollider(btnZoom, false);
        enableCollider(BtnFire, false);
        enableCollider(btnTorpedo, false);
	}

    public void enableAllBtns()
    {
        // Re-enables only the shield, health-up and power-up colliders; the other five keep
        // whatever state the steps left them in.
        enableCollider(btnInVul, true);
        enableCollider(btnHealthUp, true);
        enableCollider(btnPowerUp, true);

    }
	
	private void enableCollider(GameObject btn, bool flag)
	{
		// Each button object must have a Collider, since the legacy collider property returns null
		// without one.
		btn.collider.enabled = flag;
	}
}
