/*
 * F22 enemy plane. On death it adds a random kill bonus, counts the kill, moves to height -30 over
 * 2 seconds, plays its death sound and schedules crashSound after 2 seconds. The first spawn ever
 * is announced once on the HUD.
 */
using UnityEngine;
using System.Collections;

public class EnemyF22Script : EnemyScript 
{
	private const float speed = 5;
	public ParticleEmitter particles;
	
	public override void playDeathAnimation ()
	{
		Constants.killBonus += Methods.getRandomNumber(21,24);
		
		Constants.KillCountF22++;
		
		LeanTween.moveY(gameObject,-30,2);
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
	
	public void OnF22Spawn(float pHealth)
	{
		if(!PreferenceManager.IsEnemey6)
		{			
			PreferenceManager.IsEnemey6 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "F22 Fighter";			
			hud.onNewUnitSpawn();
		}
	}
	
	
}
