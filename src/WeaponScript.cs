/*
 * Drives an enemy weapon. startFiring turns rotateObject toward the player, and fireDistance waits
 * until the player is within startFireDistance. Then fireWeapon starts one of five firing
 * coroutines chosen by Weapon, by name, so stopFiring can stop it through currentFiringRoutine.
 * Each routine fires once per fireRate seconds, pauses coolDownTime after shotsPerRound shots, and
 * ends once the player is dead. The machine gun damages the player directly. The others fire the
 * RocketScript turret or pooled projectiles from PoolHandler at a fire point that alternates
 * between two transforms when both are set.
 */
using UnityEngine;
using System.Collections;

public class WeaponScript : MonoBehaviour
{
    public SoldierAnimScript animScript;

    public Constants.WeaponType Weapon;
    public float startFireDistance;
    public float damage;

    public int shotsPerRound;
    public float fireRate;
    public float coolDownTime;
	public Transform fireTransform;
	public Transform fireTransform2;
    public GameObject rotateObject;
    public bool rotateY;

    Transform lastTransform;

    public RWSP_RocketTurret RocketScript;

    protected PlayerScript player;
    protected string currentFiringRoutine;

    private int counter;
    private float distance;

    public AudioSource tankFireSound;
    public AudioSource soldierRocketFireSound;
    public AudioSource soldierSmgFireSound;

    public bool isTank = false;

    void Awake()
    {
        
        // Requires the player to exist when this Awake runs; every routine reads the cached
        // PlayerScript.
        player = Methods.getPlayer().GetComponent<PlayerScript>();
    }

    void reset()
    {
        counter = 0;
    }

    public void startFiring()
    {
        // Turning speed is tied to fire rate, so fireRate 0.5 gives a speed of 2.5. Both calls
        // check activeSelf because Unity cannot start a coroutine on an inactive object.
        if (rotateObject != null && gameObject.activeSelf)
            lookAtPlayer(fireRate * 5);

        if (gameObject.activeSelf)
            StartCoroutine("fireDistance");
    }

    IEnumerator fireDistance()
    {
        distance = Vector3.Distance(transform.position, player.transform.position);

        // Checks the distance once per frame; if the player is already in range, the loop is
        // skipped and the weapon fires at once.
        while (distance > startFireDistance)
        {
            yield return new WaitForEndOfFrame();
            distance = Vector3.Distance(transform.position, player.transform.position);
        }

        Debug.Log("Distance" + distance);

        fireWeapon();
        lookAtPlayer(fireRate * 5);
    }

    void lookAtPlayer(float speed)
    {
        Debug.Log("Look At Started");
        Methods.lookAtTarget(this, rotateObject, player.gameObject, speed, rotateY);

    }
	public void fireWeapon() 
    {
        // Starts each round's shot count from zero.
        reset();

        // A Weapon value with no case starts nothing and leaves currentFiringRoutine unchanged.
        switch (Weapon)
        {
            case Constants.WeaponType.MachineGun:
                StartCoroutine("mgRoutine");
                currentFiringRoutine = "mgRoutine";
                break;

            case Constants.WeaponType.StraightBigMachineGun:
                StartCoroutine("bigMgStraightRoutine");
                currentFiringRoutine = "bigMgStraightRoutine";
                break;

            case Constants.WeaponType.FollowBigMachineGun:
                StartCoroutine("bigMgFollowRoutine");
                currentFiringRoutine = "bigMgFollowRoutine";
                break;

            case Constants.WeaponType.StraightRocket:
                StartCoroutine("straightRocketRoutine");
                currentFiringRoutine = "straightRocketRoutine";
                break;

            case Constants.WeaponType.FollowRocket:
                StartCoroutine("followRocketRoutine");
                currentFiringRoutine = "followRocketRoutine";
                break;

        }
    }

    public void stopFiring()
    {
        // StopCoroutine with a name only stops coroutines that were started with that name, which
        // is why fireWeapon starts them by string.
        StopCoroutine(currentFiringRoutine);
    }

    IEnumerator mgRoutine()
    {
        // The player check runs before the wait, so if the player dies during the wait, one more
        // shot still follows.
        while (!player.isPlayerDead())
        {
            yield return new WaitForSeconds(fireRate);

            fireAnim();
            


            // Hitscan: the damage goes straight to the player with no projectile.
            player.setDamage(damage, false);

            counter ++;

            // With fireRate 0.2, shotsPerRound 5 and coolDownTime 2, the player takes five shots
            // 0.2 s apart. Then come 2 s of cooldown plus the next 0.2 s wait before the sixth
            // shot.
            if (counter >= shotsPerRound)
            {
                counter = 0;
                idleAnim();

                yield return new WaitForSeconds(coolDownTime);
                
            }
        }
    }

    IEnumerator bigMgStraightRoutine()
    {
        while (!player.isPlayerDead())
        {
            yield return new WaitForSeconds(fireRate);

            fireAnim();

            EnemyBigMgBulletScript mg = PoolHandler.Instance.getEnemyMgBullet(getFireTransform().position);
            mg.straightFire(damage);

            counter++;

            if (counter >= shotsPerRound)
            {
                counter = 0;
                idleAnim();

                yield return new WaitForSeconds(coolDownTime);

            }
        }
    }

    IEnumerator bigMgFollowRoutine()
    {
        while (!player.isPlayerDead())
        {
            yield return new WaitForSeconds(fireRate);

            fireAnim();

            EnemyBigMgBulletScript mg = PoolHandler.Instance.getEnemyMgBullet(getFireTransform().position);
            // The straight and follow machine-gun routines differ only in calling straightFire or
            // followFire on the pooled bullet.
            mg.followFire(damage);

            counter++;

            if (counter >= shotsPerRound)
            {
                counter = 0;
                idleAnim();

                yield return new WaitForSeconds(coolDownTime);

            }
        }
    }

    IEnumerator straightRocketRoutine()
    {
        while (!player.isPlayerDead())
        {
            yield return new WaitForSeconds(fireRate);

            fireAnim();

            EnemyRocketScript rocket = PoolHandler.Instance.getEnemyRocket(getFireTransform().position);
            rocket.straightFire(damage);

            counter++;

            if (counter >= shotsPerRound)
            {
                counter = 0;
                idleAnim();

                yield return new WaitForSeconds(coolDownTime);

            }
        }
    }

    IEnumerator followRocketRoutine()
    {
        while (!player.isPlayerDead())
        {
            yield return new WaitForSeconds(fireRate);

            fireAnim();

            // An assigned RocketScript takes over. On every shot it is re-aimed at the player's
            // transform and given this weapon's damage, and no pooled rocket is used.
            if (RocketScript != null)
            {
                Debug.Log("Firing");
                RocketScript.Target = Methods.getPlayer().transform;
                RocketScript.AimingAtTarget = true;
                RocketScript.damage = damage;
                RocketScript.FireRocketTurret();
            }
            else
            {
                EnemyRocketScript rocket = PoolHandler.Instance.getEnemyRocket(getFireTransform().position);
                rocket.followFire(damage);
            }
            counter++;

            if (counter >= shotsPerRound)
            {
                counter = 0;
                idleAnim();

                yield return new WaitForSeconds(coolDownTime);

            }
        }
    }
	
	/// <summary>
	/// With fireTransform2 set, calls alternate fireTransform, fireTransform2, fireTransform, and
	/// so on, starting with fireTransform. Without it, every call returns fireTransform.
	/// lastTransform persists across rounds and routines.
	/// </summary>
	public Transform getFireTransform()
	{
		Transform r = null;
        if (fireTransform2 == null)
        {
            r= fireTransform;
        }
		else if (lastTransform == null)
		{
			r = fireTransform;
		}
		else if (lastTransform == fireTransform)
		{
			r = fireTransform2;
		}
		else
		{
			r = fireTransform;
		}
		
		lastTransform = r;
		
		return r;
	}

    void fireAnim()
    {
        // Tanks play the tank's fire sound; soldiers the rocket's or the SMG's, by their weapon.
        if (isTank)
        {
            Methods.playSound(tankFireSound);
        }
        else
        {
            Methods.playSound(Weapon == Constants.WeaponType.StraightRocket || Weapon == Constants.WeaponType.FollowRocket ? soldierRocketFireSound : soldierSmgFireSound);
        }

        // The fire animation is set only when an animScript is assigned.
        if (animScript != null)
            animScript.setAnimState(SoldierAnimScript.A_FIRE);
    }

    void idleAnim()
    {
    }
}
