/*
 * Mini ship enemy. Each death bumps KillCountMiniShip and logs a design event carrying the level
 * number and running count, then runs the base death handling.
 */
using UnityEngine;

public class EnemyMiniShip : EnemyScript 
{
	private Vector3 baseGunScale;
	
	public AudioSource fireSound;
	
	public void playStepSound()
	{
		
	}
	
	public void onMiniShipSpawn(float pHealth)
	{
		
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
		Constants.KillCountMiniShip++;
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":MiniShipDestroyed" + Constants.KillCountMiniShip.ToString());
		base.playDeathAnimation ();
		
	}
	
	#endregion
}
