/*
 * Navy ship enemy. The first spawn ever sets the saved IsEnemey2 flag and asks the HUD to show the
 * new unit name. Each death bumps the navy kill count and logs it with the level number.
 */
using UnityEngine;

public class EnemyNavyShip : EnemyScript 
{
	private Vector3 baseGunScale;
	
	public AudioSource fireSound;
	
	public void playStepSound()
	{
		
	}
	
	public void onNavyShipSpawn(float pHealth)
	{
		if(!PreferenceManager.IsEnemey2)
		{
			PreferenceManager.IsEnemey2 = true;
			Debug.Log("For 1st Time" + gameObject.name);
			HudScript hud = Methods.getHud();
			Constants.NEW_UNIT_NAME = "Nany Ship";			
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
		Constants.KillCountNavyShip++;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":NavyShipDestroyed" + Constants.KillCountNavyShip.ToString());
		base.playDeathAnimation ();
		
	}
	
	#endregion
}
