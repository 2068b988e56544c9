/*
 * Handles a plane enemy. Its first shot raises a one-time HUD notice guarded by IsEnemey6. Death
 * lifts it to local Y 2 over one second, turns on particle emission and updates the kill counters
 * and bonus.
 */
using UnityEngine;

public class EnemyPlaneScript : EnemyScript 
{
	private const float animZ = 1;
	private const float speed = 200;
	public ParticleEmitter particles;
	private EnemyRocketScript rocket;
	public AudioSource fireSound;
	
	public void onPlaneSpawn(float pHealth, float pStopDistace, bool isTUnit, Transform exitTransform)
	{
		// Emission stays off from spawn until playDeathAnimation turns it on.
		particles.emit=false;
	}
	
	
	public override void OnGunFired()
	{
		base.OnGunFired();
		if(PreferenceManager.IsEnemey6==false)
		{
			PreferenceManager.IsEnemey6=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Enemy F22 Plane";
			temp.onNewUnitSpawn();
		}
	}
	
	public override void OnStartingFire()
	{
	}
	
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		LeanTween.moveLocalY(this.gameObject, 2, 1);
		Constants.killBonus += Methods.getRandomNumber(26,29);
		Constants.kill_count_plane++;
		particles.emit=true;
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
	}
}
