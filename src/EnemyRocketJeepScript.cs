/*
 * Handles a rocket-firing jeep enemy. On every gun-fired call, after the base handling, it takes a
 * rocket from the pool at firePosition and sends it with fireDamage. The first shot also shows a
 * one-time HUD notice guarded by IsEnemey3. Spawn and death switch between the intact model and a
 * blast object with particles.
 */
using UnityEngine;

public class EnemyRocketJeepScript : EnemyScript
{
	private const float animZ = 1;
	private const float speed = 200;
	public ParticleSystem particles;
	private EnemyRocketScript rocket;
	public GameObject model;
	public GameObject blastAnimObject;
	public AudioSource fireSound;
	
	public void onRocketJeepSpawn(float pHealth, float pStopDistace, bool isTUnit, Transform exitTransform)
	{
		blastAnimObject.SetActive(false);
		model.SetActive(true);
		Methods.playParticles(particles, false);
		particles.gameObject.SetActive(false);
	}
	
	public override void OnGunFired()
	{
		base.OnGunFired();
		rocket = PoolHandler.Instance.getEnemyRocket(firePosition.position);
		rocket.followFire(fireDamage);
		if(PreferenceManager.IsEnemey3==false)
		{
			PreferenceManager.IsEnemey3=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Enemy Rocket Jeep";
			temp.onNewUnitSpawn();
		}
	}
	
	public override void OnStartingFire()
	{
	}
	
	public override void playDeathAnimation()
	{
		// Kill counting and the analytics event run before the visual swap; the swap undoes what
		// onRocketJeepSpawn sets.
		base.playDeathAnimation();
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
		particles.gameObject.SetActive(true);
		model.SetActive(false);
		Methods.playParticles(particles, true);
		blastAnimObject.SetActive(true);
		Constants.killBonus += Methods.getRandomNumber(17,20);
		Constants.kill_count_rocketjeep++;
	}
}
