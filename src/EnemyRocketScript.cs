/*
 * Drives a single enemy rocket that either flies straight or homes in on the player, then plays a
 * particle blast and hands itself back through Recycle. A launch must come through followFire or
 * straightFire. Each stores the damage, restores thrust and mesh, and starts a movement coroutine
 * by name. explode can be reached in two ways: from the movement routine once the rocket is within
 * 1 unit of the player, or from the Invoke timeout. explodeRoutine then stops movement, plays the
 * blast for blastTime seconds and recycles the rocket.
 */
using UnityEngine;
using System.Collections;


public class EnemyRocketScript 
	: MonoBehaviour 
{
	/// <summary>
	/// Seconds before the timed explode call ends a rocket that has not yet reached the player.
	/// </summary>
	private const float RECYCLE_TIME = 10f;
	protected GameObject player;
	public float rotationSpeed;
	public float movementSpeed;
	public float blastTime;
	public MeshRenderer meshRenderer;
	public ParticleSystem blast;
	public ParticleSystem thrust;

	private float damage;

	/// <summary>
	/// Deactivates the blast object, so an instance taken again from the pool shows only the mesh
	/// and the thrust.
	/// </summary>
	private void reset()
	{
		this.thrust.Play();
		this.meshRenderer.enabled = true;
		this.blast.gameObject.SetActive(false);
	}

	public float getDamage()
	{
		return this.damage;
	}

	public void followFire( float pDamage )
	{
		this.damage = pDamage;

		this.reset();

		// The player is looked up only on the first launch of this instance.
		if ( this.player == null )
		{
			this.player = Methods.getPlayer();
		}

		this.StartCoroutine("followFireRoutine");
	}

	public void straightFire( float pDamage )
	{
		this.damage = pDamage;

	
		this.reset();
		
		if ( this.player == null )
		{
			this.player = Methods.getPlayer();
		}
		
		this.StartCoroutine("straightFireRoutine");
	}

	/// <summary>
	/// Stops both movement coroutines whatever the launch mode, so the rocket stays where the blast
	/// plays.
	/// </summary>
	IEnumerator explodeRoutine()
	{
		this.StopCoroutine("followFireRoutine");
		this.StopCoroutine("straightFireRoutine");
		this.meshRenderer.enabled = false;
		// The blast object has to be reactivated first, because reset switched it off.
		this.blast.gameObject.SetActive(true);
		this.blast.Play();
		this.thrust.Stop();
		yield return new WaitForSeconds(this.blastTime);
		this.blast.Stop();
		// Cancels the timeout, so a rocket that exploded on proximity is not triggered again after
		// it is recycled.
		this.CancelInvoke("explode");


		this.recycleSelf();

	}

	public void explode()
	{
		this.StartCoroutine("explodeRoutine");
	}

	IEnumerator straightFireRoutine()
	{


		// The heading is fixed once at launch. The rocket then flies straight without steering.
		this.transform.LookAt(this.player.transform.position);

		this.Invoke("explode",EnemyRocketScript.RECYCLE_TIME);

		while ( true )
		{
			yield return new WaitForEndOfFrame();
			this.transform.position += this.transform.forward * this.movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}

	private void recycleSelf()
	{

		this.Recycle();
	}
	
	IEnumerator followFireRoutine()
	{

		// Sets the timeout that ends a homing rocket that never reaches the player.
		this.Invoke("explode",EnemyRocketScript.RECYCLE_TIME);

		while ( true )
		{

			yield return new WaitForEndOfFrame();
			Vector3 targetPos = this.player.transform.position;
			Vector3 newRotation = Quaternion.LookRotation(targetPos - this.transform.position).eulerAngles;
			// Slerp by rotationSpeed times deltaTime turns the rocket gradually, which gives it a
			// limited turn rate.
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation,Quaternion.Euler(newRotation),this.rotationSpeed * Time.deltaTime);
			
			this.transform.position += this.transform.forward * this.movementSpeed * Time.deltaTime;


			// Explodes within 1 unit of the player's position for this frame. The machine-gun shot
			// uses 2 units.
			if ( Vector3.Distance( this.transform.position , targetPos ) <= 1 )
			{
				this.explode();
			}

			yield return Methods._sync(this);
		}
	}

}
