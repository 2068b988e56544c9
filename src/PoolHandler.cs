/*
 * Scene-wide access point for pooled enemy rockets, heavy machine-gun bullets and fire effects.
 * Awake publishes the instance and creates the three pools from inspector prefabs and counts, so
 * the getters work only after this object has woken. Each getter spawns from the matching pool at
 * the given position.
 */
using UnityEngine;

public class PoolHandler : MonoBehaviour 
{
	public static PoolHandler Instance {get;private set;}
	
	public EnemyRocketScript enemyRocketPrefab;
	public int enemyRocketQuantity;
	
	public EnemyBigMgBulletScript mgPrefab;
	public int mgQuantity;
	
	public FireEffectParticleScript fireEffectPrefab;
	public int fireEffectQuantity;
	
	void Awake()
	{
		Instance = this;
		ObjectPool.CreatePool<FireEffectParticleScript>(fireEffectPrefab,fireEffectQuantity);
		ObjectPool.CreatePool<EnemyRocketScript>(enemyRocketPrefab,enemyRocketQuantity);		
		ObjectPool.CreatePool<EnemyBigMgBulletScript>(mgPrefab,mgQuantity);
	}
	
	public EnemyRocketScript getEnemyRocket(Vector3 pos)
	{
		return ObjectPool.Spawn<EnemyRocketScript>(enemyRocketPrefab,pos);
	}
	
	public EnemyBigMgBulletScript getEnemyMgBullet(Vector3 pos)
	{
		return ObjectPool.Spawn<EnemyBigMgBulletScript>(mgPrefab,pos);
	}
	
	public FireEffectParticleScript getFireEffect(Vector3 position)
	{
		return ObjectPool.Spawn<FireEffectParticleScript>(fireEffectPrefab,position);
	}
}
