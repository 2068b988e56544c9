/*
 * Adds soldier-specific behaviour to EnemyScript's spawn, fire and death hooks. It plays and stops
 * step and fire sounds, switches the animation state and toggles the head hit area and an arrow
 * marker. On death it also updates the global kill counters and may log an analytics event.
 */
using UnityEngine;
using System.Collections;

public class EnemySoldierScript : EnemyScript 
{
	private AnimationClip clip;
	private Vector3 baseGunScale;
	public GameObject gunObject;
	public AudioSource fireSound;
	public GameObject HeadArea;
	public GameObject arrow;
	public GameObject model;


	/// <summary>
	/// Restores the head hit area that playDeathAnimation disables, and starts the step sound. The
	/// arrow is shown only when pShowArrow is true.
	/// </summary>
	public void onSpawn(bool pShowArrow)
	{
		this.fireSound.Stop();
		this.HeadArea.SetActive(true);
		Methods.playSound(this.stepsSound);

		if ( pShowArrow )
		{
			this.arrow.SetActive(true);
		}
		

		
	}

	public override void OnStartingFire()
	{
		// Saves the gun's current scale when firing begins.
		this.baseGunScale = this.gunObject.transform.localScale;
		
		Methods.stopSound(this.stepsSound);
		this.anim.setAnimState(SoldierAnimScript.A_FIRE);

	}  

	/// <summary>
	/// Runs the base fire logic first, then plays the sound and starts the Fire animation routine.
	/// </summary>
	public override void OnGunFired()
	{
		base.OnGunFired();
		
		Methods.playSound(this.fireSound);
		
		this.StartCoroutine("Fire");
	
	}  

	/// <summary>
	/// Keeps the fire animation state for fireRate seconds, then starts IDle, which only waits one
	/// second.
	/// </summary>
	IEnumerator Fire()
	{
		this.anim.setAnimState(SoldierAnimScript.A_FIRE);
		yield return new WaitForSeconds(fireRate);

		this.StartCoroutine("IDle");

	}

	IEnumerator IDle()
	{
		yield return new WaitForSeconds(1);
	}
	 
	       
 
	/// <summary>
	/// Silences both sounds and hides the arrow before base death handling, then disables the head
	/// hit area.
	/// </summary>
	public override void playDeathAnimation() 
	{
		this.anim.setAnimState(SoldierAnimScript.A_DIE);
		this.arrow.SetActive(false);
		Methods.stopSound(this.stepsSound);
		this.fireSound.Stop();
		base.playDeathAnimation();
		this.HeadArea.SetActive(false);
	
		Constants.killBonus += Methods.getRandomNumber(5,7);
		Constants.kill_count_soldier ++;
		// The design event logs the level number and the running total kill count, but only when
		// getGameTutorialShowin returns true.
		Constants.total_kill++;
		//Add kill events 
		if(PreferenceManager.getGameTutorialShowin())
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber ().ToString()+":Enemy"+Constants.total_kill.ToString());
	}
}
