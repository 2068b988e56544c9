/*
 * Handles a machine-gun jeep enemy. Spawn shows the model and hides the blast. Death swaps the
 * model for a blast object with particles and updates the kill counters and bonus. The first shot
 * also raises a one-time HUD notice guarded by the shared IsEnemey2 flag.
 */
using UnityEngine;

public class EnemyMGJeepScript : EnemyScript 
{
	private const float animZ = 1;
	private const float speed = 200;
	public ParticleSystem particles;
	public GameObject model;
	public GameObject blastAnimObject;
	public AudioSource fireSound;

	public void onMgJeepSpawn(float pHealth, float pStopDistace, bool isTUnit, Transform exitTransform)
	{
		model.SetActive(true);
		blastAnimObject.SetActive(false);
		// Particles are stopped and their object hidden here; playDeathAnimation reactivates the
		// object before playing them.
		Methods.playParticles(particles, false);
		particles.gameObject.SetActive(false);
	}
	
	
	public override void OnGunFired()
	{
		base.OnGunFired();
		if(PreferenceManager.IsEnemey2==false)
		{
			PreferenceManager.IsEnemey2=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Enemy MG Jeep";
			temp.onNewUnitSpawn();
		}
	}
	
	public override void OnStartingFire()
	{
	}
	
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		particles.gameObject.SetActive(true);
		Methods.playParticles(particles, true);
		model.SetActive(false);
		blastAnimObject.SetActive(true);
		Constants.killBonus += Methods.getRandomNumber(13,16);
		Constants.kill_count_mgJeep++;
		
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
	}
}
