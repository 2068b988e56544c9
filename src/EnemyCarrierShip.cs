/*
 * Carrier ship enemy. The first spawn ever is announced on the HUD through the saved IsEnemey1
 * flag, and its death logs a boss-killed event with the level number.
 */
using UnityEngine;

public class EnemyCarrierShip : EnemyScript 
{
	private Vector3 baseGunScale;
	
	public AudioSource fireSound;
	
	public void playStepSound()
	{
		
	}
	
	public void onCarrierShipSpawn(float pHealth)
	{
		Debug.Log("Spawn");
		if(!PreferenceManager.IsEnemey1)
		{			
			PreferenceManager.IsEnemey1 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "Enemy Carrier";			
			hud.onNewUnitSpawn();
		}
	} 
	
	#region implemented abstract members of EnemyScript
	
	public override void OnStartingFire ()
	{
		
	}

	public override void OnGunFired ()
	{
		base.OnGunFired();
	}
	
	public override void playDeathAnimation()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":BossKilled");
		base.playDeathAnimation();
		// Level completion is deferred 5 seconds after the base death handling starts, leaving
		// time for the death to play out.
		Invoke("lvlComplete",5);
	}
	
	void lvlComplete()
	{
		// Ends the level as the other mission goals do; the end screen advances the saved level.
		hud.switchHandler.OnLevelComplete();
	}
	
	#endregion
}
