/*
 * Submarine enemy. The first spawn ever sets the saved IsEnemey7 flag and shows the new unit on
 * the HUD. Each death counts the kill and logs a design event carrying level number and count
 * before the base death handling.
 */
using UnityEngine;

public class EnemySubmarineScript : EnemyScript 
{
	private Vector3 baseGunScale;
	
	public AudioSource fireSound;
	
	public void playStepSound()
	{
		
	}
	
	public void OnSubSpawn(float pHealth)
	{
		if(!PreferenceManager.IsEnemey7)
		{
			PreferenceManager.IsEnemey7 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "Submarine Ship";			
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
		Constants.KillCountSubmarine++;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":SubmarineDestroyed" + Constants.KillCountSubmarine.ToString());
		base.playDeathAnimation ();
		
	}
	
	#endregion
}
