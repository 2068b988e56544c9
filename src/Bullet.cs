using UnityEngine;

/// <summary>
/// Pooled projectile. It flies along its forward at shootSpeed from the moment it is spawned, or
/// homes on a target after startFollowShot. Where it ends, on reaching its target or after
/// RECYCLE_TIME seconds, it spawns explosionPrefab and goes back to its pool.
/// </summary>
public class Bullet : MonoBehaviour
{
	private const float RECYCLE_TIME = 10f;

	public float shootSpeed = 10;
	public Explosion explosionPrefab;

	private bool isPlayerBullet;
	private float damage;
	private GameObject target;
	private float tolerance;
	private float flightTime;

	/// <summary>
	/// A pooled bullet is reused, so every spawn starts a new straight flight.
	/// </summary>
	void OnEnable()
	{
		target = null;
		flightTime = 0;
	}

	public void onSpawn(bool pIsPlayerBullet, float pDamage)
	{
		isPlayerBullet = pIsPlayerBullet;
		damage = pDamage;
	}

	public float getBulletDamage()
	{
		return damage;
	}

	public void fire()
	{
		target = null;
	}

	/// <summary>
	/// Turns to the target every frame and ends once within tolerance of it; Canon passes 2.
	/// </summary>
	public void startFollowShot(GameObject pTarget, float speed, float pTolerance)
	{
		target = pTarget;
		shootSpeed = speed;
		tolerance = pTolerance;
	}

	void Update()
	{
		if (target != null)
		{
			transform.LookAt(target.transform.position);
		}

		// At a shootSpeed of 10, one second of flight covers 10 units.
		transform.position += transform.forward * shootSpeed * Time.deltaTime;
		flightTime += Time.deltaTime;

		if (target != null && Vector3.Distance(transform.position, target.transform.position) <= tolerance)
		{
			explode();
		}
		else if (flightTime >= RECYCLE_TIME)
		{
			explode();
		}
	}

	private void explode()
	{
		explosionPrefab.Spawn(transform.position, transform.rotation);
		this.Recycle();
	}
}
