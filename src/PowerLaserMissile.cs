/*
 * Keeps a pool of ten laser missiles, created on Awake, and launches one from a muzzle point that
 * depends on the mode.
 */
using UnityEngine;

public class PowerLaserMissile 
	: MonoBehaviour 
{
	public Transform missileTransform;
	public Transform torpedoTransform;
	public LaserMissile misslesPrefab;

	void Awake()
	{
		// The pool must exist before fireMissile spawns from it, so it is created in Awake.
		ObjectPool.CreatePool<LaserMissile>(this.misslesPrefab,10);
	}

	public  void fireMissile(bool isTorpedo)
	{
		// Torpedoes spawn at torpedoTransform and lasers at missileTransform. fire then picks the
		// target.
		LaserMissile missile = ObjectPool.Spawn<LaserMissile>(this.misslesPrefab,isTorpedo?this.torpedoTransform.position:this.missileTransform.position);
		missile.fire(isTorpedo);
	}
}
