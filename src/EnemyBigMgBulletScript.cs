/*
 * Drives a single enemy machine-gun shot that either flies straight or homes in on the player,
 * then plays a blast and hands itself back through Recycle. Either followFire or straightFire must
 * be called to launch it. Both store the damage, restore the visuals and start a movement
 * coroutine by name. The shot ends through explode in one of two ways: the movement coroutine
 * calls it once the shot is within range, or the Invoke timeout set when movement starts calls it.
 * explodeRoutine then stops both movement coroutines, shows the blast for blastTime seconds and
 * recycles the object.
 */
using UnityEngine;
using System.Collections;


public class EnemyBigMgBulletScript 
	: MonoBehaviour 
{
	/// <summary>
	/// Seconds a shot may fly before the timed explode call fires, whether or not it has reached
	/// anything.
	/// </summary>
	private const float RECYCLE_TIME = 10f;
	protected GameObject player;
	public float rotationSpeed;
	public float movementSpeed;
	public float blastTime;
	public MeshRenderer meshRenderer;
	public ParticleEmitter blast;
	public ParticleSystem thrust;

	/// <summary>
	/// Set on each launch and read back by whatever the shot hits, through getDamage.
	/// </summary>
	private float damage;

	/// <summary>
	/// Undoes what explodeRoutine switched off, so a reused instance starts visible, with thrust
	/// and no blast.
	/// </summary>
	private void reset()
	{
		this.thrust.enableEmission = true;
		this.meshRenderer.enabled = true;
		this.blast.emit = false;
	}

	public float getDamage()
	{
		return this.damage;
	}

	public void followFire( float pDamage )
	{
		this.damage = pDamage;

		this.reset();

		// The player lookup runs only once per instance, and the result is kept across reuses.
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
	/// Stopping both movement routines by name means it does not matter which launch mode was used.
	/// </summary>
	IEnumerator explodeRoutine()
	{
		this.StopCoroutine("followFireRoutine");
		this.StopCoroutine("straightFireRoutine");
		this.meshRenderer.enabled = false;
		this.blast.emit = true;
		this.thrust.enableEmission = false;
		yield return new WaitForSeconds(this.blastTime);
		
		// Drops the pending timeout, so a shot that already exploded on proximity is not exploded
		// a second time later.
		this.CancelInvoke("explode");


		this.recycleSelf();

	}

	public void explode()
	{
		this.StartCoroutine("explodeRoutine");
	}

	IEnumerator straightFireRoutine()
	{


		// Aims once at the player's position at launch, then flies along that fixed heading.
		this.transform.LookAt(this.player.transform.position);

		this.Invoke("explode",EnemyBigMgBulletScript.RECYCLE_TIME);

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

		// Sets the timeout that stops a homing shot that never reaches the player.
		this.Invoke("explode",EnemyBigMgBulletScript.RECYCLE_TIME);

		while ( true )
		{

			yield return new WaitForEndOfFrame();
			Vector3 targetPos = this.player.transform.position;
			Vector3 newRotation = Quaternion.LookRotation(targetPos - this.transform.position).eulerAngles;
			// Turns only part of the way toward the player each frame, at rotationSpeed times
			// deltaTime, so the turn rate stays limited.
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation,Quaternion.Euler(newRotation),this.rotationSpeed * Time.deltaTime);
			
			this.transform.position += this.transform.forward * this.movementSpeed * Time.deltaTime;


			// Explodes within 2 units of the player's position for this frame. The rocket uses 1
			// unit.
			if ( Vector3.Distance( this.transform.position , targetPos ) <= 2 )
			{
				this.explode();
			}

			yield return Methods._sync(this);
		}
	}

}
