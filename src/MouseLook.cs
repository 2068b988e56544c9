/*
 * Turns a camera from a touch stick, handles the fire and zoom controls, and applies weapon damage
 * to tapped enemies. Start reads the selected gun from PreferenceManager to set the active gun
 * model, sounds, damage, capacity and fire delay. Each tap that gets past the canFire gate damages
 * the enemy and starts enableFire, which re-arms firing after FIRE_RATE and plays the gun sounds.
 * A lethal tap on a distant enemy in kill-shot mode runs killShot instead: time slows, a bullet
 * object flies to the hit point, and killShotAnimFinish applies the held-back damage before time
 * speeds back up. The shared fields enemy, shotDamage and hit carry that tap's data to the end of
 * the tween.
 */
using System;
using System.Collections;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
    /// <summary>
    /// Static events, so every subscriber hears every instance: OnZoomPressed fires when zooming
    /// in, OnZoomUPPressed when zooming out, and OnFirePressed from onDown.
    /// </summary>
    public static event Action OnZoomPressed;
    public static event Action OnZoomUPPressed;
    public static event Action OnFirePressed;

    private const float BLOODSPLAT_DISABLE_TIME = 0.2f;

    public enum RotationAxes
    {
        MouseXAndY,
        MouseX,
        MouseY
    }

    /// <summary>
    /// Only MouseXAndY moves the camera in OnTouchPadMove; the other two values make stick input do
    /// nothing.
    /// </summary>
    public RotationAxes axes;
    /// <summary>
    /// Read on each stick event by the lambda set up in Start, so changes take effect at once;
    /// ToggleZoom overwrites it with 5 when zoomed and 15 when not.
    /// </summary>
    public float sensitivity = 250f;
    public bool isZoomed;


    public float zoomFOV = 25.0f;

    [Range(0.0f, 1.0f)]
    public float zoomLevel = 0.1f;

    public float defaultFOV = 60.0f;

    [Range(0.0f, 1.0f)]
    public float Stability = 0.5f;

    public float minimumX = -360f;
    public float maximumX = 360f;

    public float minimumY = -60f;
    public float maximumY = 60f;

    public float MinRotationX = -120f;
    public float maxRotationX = 120f;

    /// <summary>
    /// Pitch limits for the accumulated rotationY in OnTouchPadMove; yaw (rotationX) is not clamped
    /// there.
    /// </summary>
    public float MinRotationY = -20f;
    public float maxRotationY = 90f;

    /// <summary>
    /// Cleared on the first stick movement and set again by onUp and by enableFire once capacity
    /// runs out.
    /// </summary>
    bool isTouchOver = true;
    float rotationY = 0f;
    public Bullet bulletPrefab;
    bool isDown;
    /// <summary>
    /// Gate for OnTap; it starts false, so taps do nothing until enableFireControl or a finished
    /// enableFire sets it.
    /// </summary>
    bool canFire;
    bool HitYes;
    public GameObject Player;
    public Canon Gun;
    private float FIRE_RATE;
    private int mGrenadeLauncherReLoadingTime;
    private int mGrenadeLauncherTotalDelay;
    private FingerGestures.SwipeDirection direction;
    bool SwitchMuzzle = true;
    float rotationX;
    Animator Left, Right;

    public GameObject Gun1, Gun2, Gun3, Gun4, Gun5, Gun6, Gun7, Gun8;

    public Animator Gun1Left, Gun1Right;
    public Animator Gun2Left, Gun2Right;
    public Animator Gun3Left, Gun3Right;
    public Animator Gun4Left, Gun4Right;
    public Animator Gun5Anim, Gun6anim, Gun7anim, Gun8anim;
    RaycastHit hit, hit1, hit2, hit3, hit4;
    public Transform bulletCastPoint;
    public Transform bulletCastPointLeft, bulletCastPointRight;
    public Transform bulletCastPointUp, bulletCastPointDown;
    float mBulletDamage;
    GameObject MuzzleFlashLeft, MuzzleFlashRight;
    public GameObject Gun1MuzzleLeft, Gun1MuzzleRight, Gun2MuzzleLeft, Gun2MuzzleRight, Gun3MuzzleLeft, Gun3MuzzleRight,
        Gun4MuzzleLeft, Gun4MuzzleRight;

    public GameObject Gun5MuzzleLeft, Gun5MuzzleRight,
        Gun6MuzzleLeft, Gun6MuzzleRight,
        Gun7MuzzleLeft, Gun7MuzzleRight,
        Gun8MuzzleLeft, Gun8MuzzleRight;


    public GameObject BloodSplat;
    Vector3 MuzzleScale, MuzzleScale1, MuzzleScale2, MuzzleScale3, MuzzleScale4, MuzzleScale5, MuzzleScale6, MuzzleScale7, MuzzleScale8;
    public bool isEnabled;
    int CurrentGun;
    public bool isMovementDisabled;
    public AudioSource[] gunSounds;
    public AudioSource[] gunSecondarySounds;
    private AudioSource cg1Sound, cg2Sound;
    public AudioSource shellSound;
    HudScript hud;
    float AirGunCapacity, AirGunReloadtime;
    public Texture2D emptyProgressBar; // Set this in inspector
    public Texture2D fullProgressBar; // Set this in inspector
    /// <summary>
    /// Number of bullet icons shown so far by drawNow; reloadBullets and updateGun reset it to 0.
    /// </summary>
    int Count;
    float progress;
    /// <summary>
    /// True only while reloadBullets is waiting out the reload time.
    /// </summary>
    bool loading;
    public GameObject[] bullets;
    public LevelSwitchHandler LevelSwitcher;
    public GameObject Guns;
    public Texture FrontBlue, SideBlue, FrontGreen, SideGreen, FrontRed, SideRed, FrontViolet, SideViolet;
    public Texture FrontFire, SideFire;
    public GameObject MuzzleFront, MuzzleSide, MuzzleSide2;
    bool isPressed;
    public tk2dSprite FireButton;
    public GameObject reloadText;
    public Transform[] firePoints;
    private int firePtIndex;
    private int fireMaterialId;
    public GameObject killShotBullet;
    public HudAnimations hudAnim;
    public MoveHeli heliMove;
    private bool firstTap;
    private EnemyScript enemy;
    private float shotDamage;
    public GameObject[] GUNS;
    private bool found;



    // Use this for initialization
    void Start()
    {
        LevelSwitcher.startMovement();
        // The lambda scales stick movement by sensitivity and the frame time before turning the
        // camera, so the turn speed stays the same at any frame rate.
        Methods.getPlayer().GetComponent<PlayerScript>().StickRorate.ControllerMovedEvent += (movement, stick) => OnTouchPadMove(movement.x * sensitivity * Time.deltaTime, movement.y * sensitivity * Time.deltaTime);

        hud = GameObject.FindGameObjectWithTag("Hud").GetComponent<HudScript>();
        // Pools are created here, before any shot can draw bullets or explosions from them.
        bulletPrefab.CreatePool();
        bulletPrefab.explosionPrefab.CreatePool();
        setGunsFiringRate();
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
        AirGunCapacity = PreferenceManager.getGunCapacity(PreferenceManager.getSelectedGun());
        AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();
        // All gun models are hidden first so that setCurrentGun leaves only the selected one
        // active.
        setAllFalse();
        setAllGunsFalse();

        setCurrentGun();
        setSound(CurrentGun);
    }

    void setCurrentGun()
    {
        CurrentGun = PreferenceManager.getSelectedGun();
        // Gun ids are 1-based, so gun 1 is GUNS[0]; an id of 0 or above GUNS.Length throws here.
        GUNS[CurrentGun - 1].SetActive(true);
        mBulletDamage = PreferenceManager.getGunDamage(CurrentGun);
    }

    void setAllFalse()
    {
        for (int i = 0; i < GUNS.Length; i++)
        {
            GUNS[i].SetActive(false);
        }
    }

    void updateGun()
    {
        // Reloads every per-gun setting from the currently selected gun and resets the shot and
        // bullet-icon counters.
        CurrentGun = PreferenceManager.getSelectedGun();

        fireMaterialId = 1;

        Constants.Bullet_Fired = 0;
        Count = 0;

        setSound(CurrentGun);


        switch (CurrentGun)
        {
            case 1:
                setAllGunsFalse();

                if (PreferenceManager.getLevelNumber() == 1)
                {
                    AirGunCapacity = 20;
                }
                else
                {
                    AirGunCapacity = PreferenceManager.getGunCapacity(1);
                }
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime1();
                break;
            case 2:
                setAllGunsFalse();

                AirGunCapacity = PreferenceManager.getGunCapacity(2);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime2();
                break;
            case 3:
                setAllGunsFalse();

                AirGunCapacity = PreferenceManager.getGunCapacity(3);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime3();
                break;
            case 4:
                setAllGunsFalse();

                // Only this case assigns the Left and Right barrel animators; in the others they
                // keep their earlier value, and while Left is null SlowBarrel and StopBarrel exit
                // without changing anything.
                Gun4.SetActive(true);
                Left = Gun4Left;
                Right = Gun4Right;

                AirGunCapacity = PreferenceManager.getGunCapacity(4);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();

                break;
            case 5:
                setAllGunsFalse();
                Gun5.SetActive(true);
                AirGunCapacity = PreferenceManager.getGunCapacity(4);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
                break;
            case 6:
                setAllGunsFalse();

                AirGunCapacity = PreferenceManager.getGunCapacity(4);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
                break;
            case 7:
                setAllGunsFalse();

                AirGunCapacity = PreferenceManager.getGunCapacity(4);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
                break;
            case 8:
                setAllGunsFalse();

                Gun8.SetActive(true);
                AirGunCapacity = PreferenceManager.getGunCapacity(4);
                AirGunReloadtime = PreferenceManager.getAirGunReloadTime4();
                break;
        }

        AirGunReloadtime = 0.5f; //by default it should be 0.5 second

        mBulletDamage = PreferenceManager.getGunDamage(CurrentGun);

        setGunsFiringRate();

        // Level 1 gets a fixed capacity of 250; other levels read the selected gun's stored
        // capacity.
        if (PreferenceManager.getLevelNumber() == 1)
        {
            AirGunCapacity = 250;
        }
        else
        {
            AirGunCapacity = PreferenceManager.getGunCapacity(CurrentGun);
        }

    }

    void setAllGunsFalse()
    {
    }

    public void updateGunAndRate()
    {
        setCurrentGun();

    }

    void Update()
    {

        // While the fire button is held, a pause or disabled movement skips the keyboard check
        // below.
        if (isPressed)
        {
            if (Methods.isPaused()) { return; }

            if (isMovementDisabled) { return; }

        }

        // The Z key fires the same way as pressing the on-screen fire button.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            onDown();

        }
    }

    public void SlowThenStopGuns()
    {

        // Barrels in State 2 drop to State 1 after 0.2 s and then to 0 after 0.5 s, since both
        // coroutines start together; otherwise they only stop after 0.5 s.
        if (Left != null && Left.GetInteger("State") == 2)
        {
            StartCoroutine("SlowBarrel");
            StartCoroutine("StopBarrel");
        }
        else
        {
            StartCoroutine("StopBarrel");
        }



    }

    public void onDown()
    {
        // A second press is ignored only while the game is paused; a first press always goes
        // through.
        if (isPressed && Methods.isPaused()) { return; }
        isPressed = true;
        FireButton.SetSprite(17);
        if (OnFirePressed != null)
        {
            OnFirePressed();
        }
    }

    public void onUp()
    {
        // These coroutines are started from IEnumerator values, so StopCoroutine with their names
        // cannot cancel them.
        StartCoroutine(SlowBarrel());
        StartCoroutine(StopBarrel());

        if (Left != null && Left.GetInteger("State") != 0)
        {
        }

        FireButton.SetSprite(18);

        isTouchOver = true;
        isPressed = false;
    }

    void setGunsFiringRate()
    {
        // With a rate of 40, the branch below gives 1.0 - 0.4 = 0.6 seconds.
        float tempRate = getAirgunRate(CurrentGun);
        if (tempRate < 90)
        {
            FIRE_RATE = 1.0f - ((float)(tempRate * 0.01));
        }
        else
        {
            FIRE_RATE = 0.1f;
        }

        // This assignment sets the delay enableFire waits between shots to 0.2 seconds, whatever
        // the branch above computed.
        FIRE_RATE = 0.2f;
    }

    IEnumerator enableFire()
    {
        float fireRate = FIRE_RATE;

        // WaitForSeconds runs on scaled time, so in slow motion the wait is cut to a tenth; a 0.2
        // s delay becomes 0.02 scaled seconds.
        if (Time.timeScale == Constants.SLOW_MO_SCALE)
        {
            fireRate = fireRate / 10;
        }

        yield return new WaitForSeconds(fireRate);
        canFire = true;
        animateMuzzle();
        // Once more bullets have been fired than the capacity allows, the barrels spin down; firing
        // stays re-armed, as nothing else re-arms it after a reload.
        if (AirGunCapacity < Constants.Bullet_Fired)
        {
            isTouchOver = true;
            StartCoroutine("SlowBarrel");
            StartCoroutine("StopBarrel");

            StopCoroutine("enableFire");
        }

    }

    public void ToggleZoom()
    {
        if (isZoomed)
        {
            // Moves the guns back into view and restores the default field of view and the regular
            // HUD.
            LeanTween.moveLocalY(Guns, -0.3336f, 0.2f);

            sensitivity = 15f;
            isZoomed = false;
            Constants.isZoom = false;
            camera.fieldOfView = defaultFOV;

            hud.hudItems.SetActive(true);
            hud.aim.SetActive(true);
            hud.zoomScope.SetActive(false);

            hudAnim.moveHuditems();



            if (OnZoomUPPressed != null)
            {
                OnZoomUPPressed();
            }
        }
        else
        {
            // Drops the guns out of view and swaps the HUD for the scope overlay.
            LeanTween.moveLocalY(Guns, -2f, 0.1f);

            sensitivity = 5f;
            isZoomed = true;
            Constants.ZoomPressed = true;
            Constants.isZoom = true;

            // Sets the helicopter speed to 10 on zoom-in only when the tutorial is not showing.
            if (!PreferenceManager.getGameTutorialShowin())
            {
                heliMove.movementSpeed = 10;
            }

            camera.fieldOfView = zoomFOV;
            hud.hudItems.SetActive(false);
            hud.aim.SetActive(false);
            hud.zoomScope.SetActive(true);

            if (OnZoomPressed != null)
            {
                OnZoomPressed();
            }
        }
    }

    IEnumerator lookatNow()
    {
        yield return new WaitForSeconds(3f);
        GameObject enemy = GameObject.FindGameObjectWithTag("enemy");
        if (enemy != null)
        {
            transform.LookAt(enemy.transform.position);
            // Keeps only the yaw from LookAt so the camera faces the enemy without tilting.
            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
        }
    }

    IEnumerator drawNow()
    {
        float reloadTime = AirGunReloadtime;
        float bulletDelay = 0.1f;

        if (Time.timeScale == Constants.SLOW_MO_SCALE)
        {
            reloadTime = reloadTime / 10;
            bulletDelay = bulletDelay / 10;
        }

        // Needs at least five entries in bullets; all five icons are hidden before they are shown
        // again one at a time.
        for (int i = 0; i < 5; i++)
        {
            bullets[i].gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(bulletDelay);
        // Resumes from the shared Count, so if Count is already 5 nothing reappears; with a 0.5 s
        // reload the icons appear 0.1 s apart.
        while (Count < 5)
        {

            bullets[Count++].gameObject.SetActive(true);
            if (Count == 5) { yield break; }

            yield return new WaitForSeconds(reloadTime / 5);


        }
    }


    IEnumerator reloadEffectRoutine()
    {
        float txtEffectTime = 0.2f;

        if (Time.timeScale == Constants.SLOW_MO_SCALE)
        {
            txtEffectTime = txtEffectTime / 10;
        }

        // Blinks the reload text until reloadBullets stops this coroutine by name, which only
        // works because it was started by name.
        while (true)
        {
            yield return new WaitForSeconds(txtEffectTime);
            reloadText.SetActive(!reloadText.activeSelf);
        }
    }

    IEnumerator reloadBullets()
    {
        float reloadTime = AirGunReloadtime;

        if (Time.timeScale == Constants.SLOW_MO_SCALE)
        {
            reloadTime = reloadTime / 10;
        }

        Methods.playSound(shellSound);
        StartCoroutine("reloadEffectRoutine");
        loading = true;
        yield return new WaitForSeconds(reloadTime);
        // The shot counter resets only after the full wait, so enableFire's capacity check stays
        // tripped for the whole reload.
        Constants.Bullet_Fired = 0;
        loading = false;
        Count = 0;
        StopCoroutine("reloadEffectRoutine");
        // The blink can end with the text showing, so it is hidden explicitly.
        reloadText.SetActive(false);

        if (PreferenceManager.getLevelNumber() == 1)
        {
            Constants.isTutorialSpawningPaused = false;
        }
    }

    public void playSound()
    {
        Methods.playSound(cg1Sound);

        Methods.playSound(cg2Sound);
    }

    public void OnTap(GameObject enemyObject, bool isHeadSHot, RaycastHit hit)
    {
        // Capacity is reset to 100 on every tap, so enableFire compares the shots fired against
        // 100.
        AirGunCapacity = 100;


        if (canFire)
        {

            isDown = true;
            canFire = false;
            if (Constants.IsFirstTime)
            {
                Constants.IsFirstTime = false;
            }
            // enemyObject must not be null. Blood is splashed here for soldiers except in
            // kill-shot mode, where the kill-shot branches splash it later.
            if (enemyObject.gameObject.name.Contains("Soldier") && !Constants.isKillShot)
            {
                animateBloodSplat(hit.point);
            }

            StartCoroutine("enableFire");
            // Headshots add Constants.HeadShotDamage on top of the gun's base damage.
            shotDamage = mBulletDamage + (isHeadSHot ? Constants.HeadShotDamage : 0);

            enemy = enemyObject.GetComponent<EnemyScript>();
            if (enemy != null)
            {
                // A kill shot needs kill-shot mode, a lethal hit, and a level that is not a
                // multiple of 5; on level 10, for example, 10 % 5 == 0, so the hit takes the
                // normal damage path.
                if (Constants.isKillShot && enemy.health < shotDamage && PreferenceManager.getLevelNumber() % 5 != 0)
                {
                    float dist = Vector3.Distance(enemy.gameObject.transform.position, transform.position);

                    // Beyond 65 units the damage is held back; killShotAnimFinish applies it from
                    // the enemy and shotDamage fields when the bullet arrives, so a later tap before then
                    // replaces what it applies.
                    if (dist > 65)
                    {
                        PlayKillShot(hit);
                        // The enemy's health component is disabled for the cinematic; the damage
                        // is applied later by killShotAnimFinish.
                        enemy.healthScript.enabled = false;
                        hud.crossHair.SetActive(false);
                    }
                    else
                    {

                        enemy.setDamage(shotDamage);
                        animateBloodSplat(hit.point);
                    }
                }

                else
                {

                    // Counts a headshot only when this shot kills an enemy that is still alive.
                    if (enemy.health < shotDamage && enemy.health > 0 && isHeadSHot)
                    {

                        Constants.HeadShots++;
                        hud.ShowHeadShot();

                    }
                    enemy.setDamage(shotDamage);
                }
            }
            else
            {
                Debug.Log("Empty" + enemyObject.name);
            }

            HitYes = true;




        }
    }

    void animateMuzzle()
    {
        Methods.playSound(shellSound);

        // Plays the two gun sounds in alternating order on each call, and toggles SwitchMuzzle,
        // which onMuzzleComplete reads.
        if (SwitchMuzzle)
        {
            SwitchMuzzle = false;
            Methods.playSound(cg1Sound);
            Methods.playSound(cg2Sound);
        }
        else
        {
            SwitchMuzzle = true;

            Methods.playSound(cg2Sound);
            Methods.playSound(cg1Sound);
        }
    }

    void onMuzzleComplete()
    {

        if (SwitchMuzzle)
        {
            MuzzleFlashRight.SetActive(false);
        }
        else
        {
            MuzzleFlashLeft.SetActive(false);
        }
    }


    public void showGuns()
    {
        Guns.SetActive(true);
    }

    void animateBloodSplat(Vector3 pos)
    {
        // Each call starts its own timer, so the splat is hidden 0.2 s after the earliest timer
        // still running.
        BloodSplat.transform.position = pos;
        BloodSplat.SetActive(true);
        StartCoroutine("disableBloodSplat");
    }

    IEnumerator disableBloodSplat()
    {
        yield return new WaitForSeconds(BLOODSPLAT_DISABLE_TIME);
        BloodSplat.SetActive(false);
    }

    IEnumerator StopBarrel()
    {
        yield return new WaitForSeconds(0.5f);

        if (Left == null) { yield break; }
        // Right is assumed to be set whenever Left is.
        Left.SetInteger("State", 0);
        Right.SetInteger("State", 0);

    }

    IEnumerator SlowBarrel()
    {

        yield return new WaitForSeconds(0.2f);

        if (Left == null) { yield break; }
        Left.SetInteger("State", 1);
        Right.SetInteger("State", 1);

    }

    public void PlayKillShot(RaycastHit pos)
    {
        Player.GetComponent<PlayerScript>().bloodEffect.gameObject.SetActive(false);
        // Hides all bullet-tagged objects and locks aiming until killShot restores time scale.
        GameObject[] bulletsFired = GameObject.FindGameObjectsWithTag("bullet");
        isMovementDisabled = true;
        for (int i = bulletsFired.Length, j = 0; j < i; j++)
        {
            bulletsFired[j].SetActive(false);
        }

        StartCoroutine(killShot(pos));

    }

    Vector3 origPos;

    IEnumerator killShot(RaycastHit hit)
    {
        // Zooming out first restores the HUD that the following lines then hide for the cinematic.
        if (isZoomed)
        {
            ToggleZoom();
        }
        hud.hudItems.SetActive(false);
        hud.gameItems.SetActive(false);
        Vector3 pos = hit.point;
        // Kept for killShotAnimFinish, which splats blood at the hit point.
        this.hit = hit;
        origPos = killShotBullet.transform.position;
        killShotBullet.SetActive(true);
        // Nearly freezes the game while the bullet tween plays.
        Time.timeScale = 0.01f;
        waiting = true;
        LeanTween.move(killShotBullet, pos, 0.07f).setOnComplete(killShotAnimFinish);

        // Set for each kill shot; killShotAnimFinish clears it when the bullet tween completes.
        while (waiting)
        {
            yield return null;
        }

        // deltaTime is scaled, so the ramp speeds up as time does: at 60 fps each frame multiplies
        // timeScale by about 1.083, taking roughly 57 frames to go from 0.01 to 1.
        while (Time.timeScale < 1)
        {
            Time.timeScale += Time.deltaTime * 5;
            yield return null;
        }
        // The ramp can overshoot, so the scale is set to exactly 1 before aiming is unlocked.
        Time.timeScale = 1f;
        isMovementDisabled = false;

    }

    void killShotAnimFinish()
    {
        // Uses the enemy and shotDamage left by the most recent OnTap.
        if (enemy != null)
        {
            enemy.setDamage(shotDamage);

            if (enemy.gameObject.name.Contains("Soldier"))
            {
                animateBloodSplat(hit.point);
            }
        }
        waiting = false;
        // Returns the bullet to its start so the next kill shot tweens from the same place.
        killShotBullet.transform.position = origPos;
        killShotBullet.SetActive(false);
        hud.crossHair.SetActive(true);
    }
    /// <summary>
    /// Starts true; killShot waits until this is false.
    /// </summary>
    private bool waiting = true;
    private float b2width = 80, b2height = 40;

    void OnTouchPadMove(float pX, float pY)
    {

        if (Methods.isPaused()) { return; }

        if (isMovementDisabled) { return; }

        // The first stick movement zeroes the yaw accumulator before adding to it.
        if (!firstTap)
        {
            firstTap = true;
            rotationX = 0;
        }

        isTouchOver = false;

        if (axes == RotationAxes.MouseXAndY)
        {
            rotationX += pX;


            rotationY += pY;
            // With default limits, a rotationY of 85 plus a pY of 10 gives 95, which is clamped to
            // 90.
            if (rotationY < MinRotationY)
            {
                rotationY = MinRotationY;
            }
            else if (rotationY > maxRotationY)
            {
                rotationY = maxRotationY;
            }

            // Pitch is negated, so a positive rotationY gives a negative x angle, which tilts the
            // camera up in Unity.
            Vector3 localRotation = new Vector3(-rotationY, rotationX, 0f);
            transform.localEulerAngles = (localRotation);

        }


    }

    public void disableFireControl()
    {
        canFire = false;
    }

    public void disableAimIcon()
    {
        hud.aim.SetActive(false);
        hud.crossHair.SetActive(false);
    }

    public void enableFireControl()
    {
        canFire = true;
    }

    public int getAirgunRate(int id)
    {
        // Only ids 1 to 4 have stored rates; any other id returns -1.
        if (id == 1)
        {
            return PreferenceManager.getAirGunRate1();
        }
        else if (id == 2)
        {
            return PreferenceManager.getAirGunRate2();
        }
        else if (id == 3)
        {
            return PreferenceManager.getAirGunRate3();
        }
        else if (id == 4)
        {
            return PreferenceManager.getAirGunRate4();
        }
        else
        {
            return -1;
        }
    }

    public void resetRotations()
    {
        // Only the accumulators are zeroed; the transform keeps its angles until the next stick
        // movement.
        rotationX = rotationY = 0;
    }

    public void setSound(int selectedGun)
    {
        // Converts the 1-based gun id to an array index; both sound arrays need an entry for every
        // gun.
        selectedGun--;
        cg1Sound = gunSounds[selectedGun];
        cg2Sound = gunSecondarySounds[selectedGun];
    }
}
