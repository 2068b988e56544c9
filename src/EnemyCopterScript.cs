/*
 * Handles a helicopter enemy. Once firing starts it drifts back and forth along local Z. On death
 * it spins and sinks while a delayed explosion and crash sound play. Its HUD notice appears only
 * while IsEnemey4 is still false.
 */
using UnityEngine;
using System.Collections;

public class EnemyCopterScript : EnemyScript
{
	private const float speed = 5;
	public ParticleEmitter particles;
	
	public override void playDeathAnimation()
	{
		Constants.killBonus += Methods.getRandomNumber(21,24);
		Constants.kill_count_copter++;
		StopCoroutine("rotateAroundPlayer");
		// Both tweens run for 3 seconds: three full turns on Y while dropping to Y = -10. The
		// particles and sound follow at 2 seconds.
		LeanTween.rotateY(this.gameObject, 1080,3);
		LeanTween.moveY(this.gameObject, -10, 3);
		StartCoroutine("showParticles");
		Invoke("crashSound", 2);
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
	}
	
	private IEnumerator showParticles()
	{
		yield return new WaitForSeconds(2);
		
		Methods.playSound(deathSound);
		particles.emit=true;
	}
	
	public override void OnStartingFire()
	{
		LeanTween.moveLocalZ(gameObject, transform.position.z+20, 8).setLoopPingPong().setDelay(2);
		if(PreferenceManager.IsEnemey4==false)
		{
			PreferenceManager.IsEnemey4=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Enemy Heli copter";
			temp.onNewUnitSpawn();
		}
	}
	
	private IEnumerator rotateAroundPlayer()
	{
		while(true){
			transform.RotateAround(getTarget().transform.position, Vector3.up, speed*Time.deltaTime);
			yield return new WaitForEndOfFrame();
		}
	}
	
	public void onCopterSpawn(float pHealth, float pStopDistace, bool isTUnit, Transform exitTransform)
	{
		// Emission is switched off on spawn, so the copter shows no death particles until its next
		// death.
		particles.emit=false;		
	}
}
