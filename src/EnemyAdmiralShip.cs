/*
 * Admiral ship enemy. The first spawn ever sets the saved IsEnemey3 flag and has the HUD announce
 * the new unit. Each death counts the kill and logs an analytics design event with the level and
 * count before the base death handling.
 */
using UnityEngine;

public class EnemyAdmiralShip : EnemyScript 
{
	private Vector3 baseGunScale;
	
	public AudioSource fireSound;
	
	public void playStepSound()
	{
		
	}
	
	public void onAdmiralShipSpawn(float pHealth)
	{
		if(!PreferenceManager.IsEnemey3)
		{
			PreferenceManager.IsEnemey3 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "Admiral Ship";			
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
	
		
	public override void playDeathAnimation ()
	{
		Constants.KillCountAdmiralShip++;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":AdmiralShipDestroyed" + Constants.KillCountAdmiralShip.ToString());
		base.playDeathAnimation ();
		
	}
	
	#endregion
}
