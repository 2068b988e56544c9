/*
 * Handles a foot-soldier enemy that can show a marker arrow. Spawn stops any leftover fire sound
 * and re-enables the head area and footsteps. Starting fire records the gun's base scale and sets
 * the fire animation, with a one-time HUD notice guarded by IsEnemey1. Each shot plays a sound and
 * a gun squash-and-restore tween.
 */
using UnityEngine;
using System.Collections;

public class EnemyTerroristScript : EnemyScript
{
	private AnimationClip clip;
	public GameObject gunObject;
	private Vector3 baseGunScale;
	public AudioSource fireSound;
	public GameObject HeadArea;
	public GameObject arrow;
	public GameObject model;


	public void onSpawn(bool pShowArrow)
	{
		fireSound.Stop();
		HeadArea.SetActive(true);
		Methods.playSound(stepsSound);
		if(pShowArrow)
		{
			arrow.SetActive(true);
		}
	}
	
	public override void OnStartingFire()
	{
		baseGunScale = gunObject.transform.localScale;
		Methods.stopSound(stepsSound);
		anim.setAnimState(SoldierAnimScript.A_FIRE);
		if(PreferenceManager.IsEnemey1==false)
		{
			PreferenceManager.IsEnemey1=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Terrorist Enemy";
			temp.onNewUnitSpawn();
		}
	}
	
	public override void OnGunFired()
	{
		base.OnGunFired();
		Methods.playSound(fireSound);
		// Needs baseGunScale from OnStartingFire; the gun goes to 0.7 width and 1.3 height and
		// tweens back in 0.3 seconds.
		gunObject.transform.localScale = new Vector3(baseGunScale.x*0.7f, baseGunScale.y*1.3f, baseGunScale.z);
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
		StartCoroutine("Fire");	
	}
	
	private IEnumerator Fire()
	{
	
		anim.setAnimState(SoldierAnimScript.A_FIRE);
		yield return new WaitForSeconds(fireRate);
		StartCoroutine("IDle");	
	}
	
	private IEnumerator IDle()
	{
		yield return new WaitForSeconds(0.2f);
	}
	
	public override void playDeathAnimation()
	{
		anim.setAnimState(SoldierAnimScript.A_DIE);
		arrow.SetActive(false);
		Methods.stopSound(stepsSound);
		fireSound.Stop();
		base.playDeathAnimation();
		HeadArea.SetActive(false);
		Constants.killBonus += Methods.getRandomNumber(5,7);
		Constants.kill_count_soldier++;
		
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
	}
}
