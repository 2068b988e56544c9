/*
 * Fires bullets from a muzzle point and plays a shrinking muzzle flash. setFire caches the muzzle
 * transform and scale, then starts a delayed routine: Fire for player cannons, or continuousFire
 * for CPU cannons, which loops until the player dies. startPlaneFire runs a fixed burst instead.
 * Each shot goes through Fire, which spawns a pooled bullet, straight or homing, according to
 * mBulletPattern. The CPU and burst routines also damage the player directly on every tick. Start
 * creates the bullet pool and finds the player, so it has to run before any routine that damages
 * the player.
 */
using UnityEngine;
using System.Collections;

public class Canon : MonoBehaviour {
    public Bullet bulletPrefab;
    public Constants.Bullet_Pattern mBulletPattern;
    /// <summary>
    /// isFiredByPlayer chooses the damage source in Start, the routine in setFire and the homing
    /// target in followFire; isPlayerBullet is handed to every spawned bullet.
    /// </summary>
    private bool isTriggerOn, isFiredByPlayer, isPlayerBullet;
    public GameObject muzzleEffect;

    /// <summary>
    /// Captured in setFire; animateMuzzle restores it before each shrink, because the previous
    /// tween leaves the flash at zero scale.
    /// </summary>
    private Vector3 MuzzleScale;
    private GameObject player;
    private PlayerScript playerScript;
    private Transform BulletTransform;
    public float rateOfFire = 0.25f;
    public int numberOfBullets = 2;
    public float bulletSpeed = 10;
    public float mBulletDamage;
    private bool isFiring;
    public float startDelay = 1.0f;
    /// <summary>
    /// Passed with the speed to Bullet.startFollowShot for homing shots.
    /// </summary>
    private float followShotTolerance = 2;
    /// <summary>
    /// Flips between 1 and -1 every frame, so Update moves the cannon up 0.0001 units and back
    /// again on the next frame.
    /// </summary>
    private float t_sign = 1.0f;

    // Use this for initialization
    void Start() {
        if (isFiredByPlayer) {
            setBulletDmaage();
        }

        if (isTriggerOn) {
            triggerOn();
        }

        if (bulletPrefab != null) {
            // Only done when a prefab is set; getBullet likewise returns null without one.
            ObjectPool.CreatePool<Bullet>(bulletPrefab, 5);
        }

        player = Methods.getPlayer();
        playerScript = player.GetComponent<PlayerScript>();
    }

    // Update is called once per frame
    void Update() {
        transform.Translate(0, 0.0001f * t_sign, 0f);
        t_sign *= -1;
    }

    public void triggerOn() {
        isTriggerOn = true;
        // isFiring stays set until a Fire call finds the trigger off.
        if (!isFiring) {
            isFiring = true;
        }
    }

    public void triggerOff() {
        isTriggerOn = false;
    }

    public void setFire(Transform posTransform) {
        // setFire must run before Fire or animateMuzzle: bullets spawn at BulletTransform and the
        // flash resets to MuzzleScale.
        BulletTransform = muzzleEffect.transform;
        MuzzleScale = muzzleEffect.transform.localScale;
        if (isFiredByPlayer) {
            StartCoroutine("Fire", startDelay);
        } else {
            StartCoroutine("continuousFire", startDelay);
        }
    }

    public void stopCPUFire() {
        // Stopping by name ends only coroutines started with the string overload, as setFire does.
        StopCoroutine("continuousFire");
    }

    private void Fire() {

        // An inactive cannon skips the bullet, but the calling routines still apply player damage
        // and show the flash.
        if (!gameObject.activeSelf) {
            return;
        }


        switch (mBulletPattern) {
            case Constants.Bullet_Pattern.STRAIGHT:
                straightFire();
                break;

            case Constants.Bullet_Pattern.FOLLOW:
                followFire();
                break;

        }

        if (!isTriggerOn) {
            isFiring = false;
        }
    }

    /// <summary>
    /// Waits the start delay, then runs until the player dies. Damage is applied each tick without
    /// a hit test, so rateOfFire sets hits per second: 0.25 s gives four.
    /// </summary>
    IEnumerator continuousFire(float delay) {
        yield return new WaitForSeconds(delay);
        // The loop also ends when stopCPUFire or stopAllFire stops the routine.
        while (!playerScript.isPlayerDead()) {
            Fire();
            setDamageToPlayer();
            animateMuzzle();
            yield return new WaitForSeconds(rateOfFire);
        }
    }

    #region muzzle
    private void animateMuzzle() {
        muzzleEffect.SetActive(true);
        muzzleEffect.transform.localScale = MuzzleScale;
        // Shrinks the flash from its cached scale to zero over 0.3 s, then onMuzzleComplete hides
        // it.
        LeanTween.scale(muzzleEffect, Vector3.zero, 0.3f).setOnComplete(onMuzzleComplete);
    }

    private void onMuzzleComplete() {
        muzzleEffect.SetActive(false);
    }

    private void customLookAt() {
        transform.LookAt(player.transform.position);
        // Keeps only the yaw, so the cannon turns toward the player without tilting.
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
    }
    #endregion

    private void straightFire() {
        Bullet bullet = getBullet();
        if (bullet == null) {
            return;
        }
        bullet.shootSpeed = bulletSpeed;
        bullet.fire();
    }

    #region plane
    public void startPlaneFire() {
        StartCoroutine("planeFireRoutine");
    }

    public void stopPlaneFire() {
        StopCoroutine("planeFireRoutine");
    }

    IEnumerator planeFireRoutine() {
        // With the defaults this fires 2 shots 0.25 s apart, and the routine ends after the last
        // wait, 0.5 s in.
        for (int shots = 0; shots < numberOfBullets; shots++) {
            Fire();
            setDamageToPlayer();
            animateMuzzle();
            yield return new WaitForSeconds(rateOfFire);
        }
    }

    #endregion

    private void followFire() {
        GameObject followTarget;
        if (isFiredByPlayer) {
            // Player shots home on the first object tagged enemy; if there is none, no bullet
            // spawns.
            followTarget = GameObject.FindGameObjectWithTag(Constants.T_ENEMY);
            if (followTarget == null) {
                return;
            }

        } else {
            followTarget = GameObject.FindGameObjectWithTag(Constants.T_PLAYER).gameObject;
        }
        Bullet bullet = getBullet();
        if (bullet == null) {
            return;
        }
        bullet.shootSpeed = bulletSpeed;
        bullet.startFollowShot(followTarget, bulletSpeed, followShotTolerance);
    }

    private Bullet getBullet() {
        if (bulletPrefab == null) {
            return null;
        }
        Bullet curBullet = bulletPrefab.Spawn(BulletTransform.position, BulletTransform.rotation);
        // Sets the owner flag and damage on every spawn.
        curBullet.onSpawn(isPlayerBullet, mBulletDamage);
        return curBullet;
    }

    private void setDamageToPlayer() {
        if (playerScript != null) {
            playerScript.setDamage(mBulletDamage, false);
        }
    }

    private void setBulletDmaage() {
        // Looks up damage using the gun-attack key currently held in Constants.
        mBulletDamage = PreferenceManager.getAirGunAttack(Constants.currentSelectedGunAttack);
    }

    public void stopAllFire() {
        // Stops every coroutine on this component, both burst and continuous; the LeanTween muzzle
        // tween is not among them and finishes on its own.
        StopAllCoroutines();
    }
}
