/*
 * Spitfire enemy plane. Death adds a random kill bonus, counts the kill, plays the death sound
 * from a coroutine and schedules crashSound 2 seconds later. The first spawn ever is announced
 * once through the saved IsEnemey5 flag.
 */
using UnityEngine;
using System.Collections;

public class EnemySpitFireScript : EnemyScript 
{
	private const float speed = 5;	
		
	public ParticleEmitter particles;
		
	public override void playDeathAnimation ()
	{		
		Constants.killBonus += Methods.getRandomNumber(21,24);
		Constants.KillCountSpitfire++;
		
		StartCoroutine("showParticles");
		Invoke("crashSound",2);
	}
	
	IEnumerator showParticles()
	{
		yield return new WaitForSeconds(0);
		Methods.playSound(deathSound);
	}
	
	public override void OnStartingFire ()
	{
		
	}
	
	public void OnSpitFireSpawn(float pHealth)
	{
		if(!PreferenceManager.IsEnemey5)
		{
			PreferenceManager.IsEnemey5 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "Spit Fire Plane";			
			hud.onNewUnitSpawn();
		}
	}
}
