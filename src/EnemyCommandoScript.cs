/*
 * Drives a rocket-firing soldier enemy on top of EnemyScript. Starting fire stops footsteps,
 * records the gun's base scale and shows a HUD new-unit notice once, guarded by the IsEnemey2
 * flag. Each gun-fired call inside fireDistance starts Fire. Fire launches a pooled rocket after
 * 0.2 seconds and goes back to idle 0.5 seconds later. Death updates the kill counters and the
 * bonus.
 */
using UnityEngine;
using System.Collections;

public class EnemyCommandoScript : EnemyScript
{
	private const float speed = 200;
	public GameObject gunObject;
	public GameObject model;
	
	private Vector3 baseGunScale;
	private EnemyRocketScript rocket;
	
	public void onSpawn()
	{
		Methods.playSound(stepsSound);
	}
	
	public override void OnStartingFire()
	{
		Methods.stopSound(stepsSound);
		baseGunScale = gunObject.transform.localScale;
		anim.setAnimState(SoldierAnimScript.A_FIRE);	
		if(PreferenceManager.IsEnemey2==false)
		{
			PreferenceManager.IsEnemey2=true;
			Debug.Log("For 1st Time"+this.gameObject.name);
			HudScript temp=Methods.getHud();
			Constants.NEW_UNIT_NAME="Rocket Enemy";
			temp.onNewUnitSpawn();
		}
	}
	
	public override void OnGunFired()
	{
		PlayerDistance = getDistanceFromPlayer();
		if(PlayerDistance<fireDistance)
		{
			base.OnGunFired();
			StartCoroutine("Fire");	
		}
	}
	
	private IEnumerator Fire()
	{
		anim.setAnimState(SoldierAnimScript.A_FIRE);
		yield return new WaitForSeconds(0.2f);
		Debug.Log("Fire");
		rocket = PoolHandler.Instance.getEnemyRocket(firePosition.position);
		rocket.followFire(fireDamage);
		// Uses the scale captured in OnStartingFire: a scale of (1,1,1) is squashed to (0.7,1.3,1)
		// and tweened back over 0.3 seconds.
		gunObject.transform.localScale = new Vector3(baseGunScale.x*0.7f, baseGunScale.y*1.3f, baseGunScale.z);
		LeanTween.scale(gunObject, baseGunScale, 0.3f);
		StartCoroutine("IDle");	
	}
	
	private IEnumerator IDle()
	{
		yield return new WaitForSeconds(0.5f);
		Debug.Log("DeFire");
		anim.setAnimState(SoldierAnimScript.A_IDLE);
	}
	
	private IEnumerator moveHead()
	{
		while(true){
			yield return new WaitForEndOfFrame();
			Quaternion q = Quaternion.LookRotation(getTarget().transform.position - transform.position);
			transform.rotation = Quaternion.RotateTowards(transform.rotation, q, speed * Time.deltaTime);
			yield return Methods._sync(this);
		}
	}
	
	public override void playDeathAnimation()
	{
		Constants.killBonus += Methods.getRandomNumber(8,12);
		Constants.kill_count_rocket++;
		anim.setAnimState(SoldierAnimScript.A_DIE);
		Methods.stopSound(stepsSound);
		Constants.total_kill++;
			
		if(PreferenceManager.getGameTutorialShowin())
		{
			// Logged only when the tutorial-shown preference is true; level 3 with total_kill 7
			// gives "Level3:Enemy7".
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Level"+PreferenceManager.getLevelNumber()+":Enemy"+Constants.total_kill);
		}
	}
}
