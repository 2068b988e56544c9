/*
 * Handles a tank enemy whose turret turns toward the target once firing starts and whose shots
 * play a recoil. Spawn shows the body and turret and hides the blast. Death reverses that, plays
 * particles and updates the kill counters and bonus. A one-time HUD notice is guarded by
 * IsEnemey5.
 */
using UnityEngine;
using System.Collections;

public class EnemyTankScript : EnemyScript {
	private const float animZ = 1;
	private const float speed = 200;
	public GameObject tankBarrel;
	public GameObject tankTop;
	public GameObject body;
	public ParticleSystem particles;
	
	private Vector3 barrelBaseScale;
	private Vector3 basePosition;
	public GameObject blastAnimObject;
	public AudioSource fireSound;
	
	public void onTankSpawn(float pHealth, float pStopDistace, bool isTUnit, Transform exitTransform)
	{
		Methods.playParticles(particles, false);
		body.SetActive(true);
		tankTop.SetActive(true);
		blastAnimObject.SetActive(false);
	}
	
	
	public override void OnGunFired()
	{
		base.OnGunFired();
		Methods.playSound(fireSound);
		barrelBaseScale = tankBarrel.transform.localScale;
		basePosition = transform.position;
		// Recoil doubles the barrel scale in x and halves it in y with z set to 1, so (1,1,1)
		// becomes (2,0.5,1). The whole tank also steps 0.1 units back along its forward axis.
		tankBarrel.transform.localScale = new Vector3(barrelBaseScale.x*2, barrelBaseScale.y/2, 1);
		transform.position = basePosition - transform.forward*0.1f;
		// Barrel scale returns in 0.3 seconds and position in 1 second.
		LeanTween.scale(tankBarrel, barrelBaseScale, 0.3f);
		LeanTween.move(transform.gameObject, basePosition, 1);
	}
	
	public override void OnStartingFire()
	{
		StartCoroutine("moveTankHead");
		if(PreferenceManager.IsEnemey5==false)
		{
			PreferenceManager.IsEnemey5=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Enemy Tank";
			temp.onNewUnitSpawn();
		}
	}
	
	private IEnumerator moveTankHead()
	{
		while(true){
			yield return new WaitForEndOfFrame();
			Quaternion q = Quaternion.LookRotation(getTarget().transform.position - tankTop.transform.position);
			// Turns at most 200 degrees per second, so the turret eases onto the target rather
			// than snapping.
			tankTop.transform.rotation = Quaternion.RotateTowards(tankTop.transform.rotation, q, speed * Time.deltaTime);
			yield return Methods._sync(this);
		}
	}
	
	public override void playDeathAnimation()
	{
		base.playDeathAnimation();
		Methods.playParticles(particles, true);
		body.SetActive(false);
		tankTop.SetActive(false);
		blastAnimObject.SetActive(true);
		Constants.killBonus += Methods.getRandomNumber(25,28);
		Constants.kill_count_tank++;
		
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
	}
}
