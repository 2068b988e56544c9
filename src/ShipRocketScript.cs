/*
 * A rocket that climbs, tilted 60 degrees up, for about fireTime seconds. It then turns once
 * toward the target's position at that moment and flies straight on.
 */
using UnityEngine;
using System.Collections;

public class ShipRocketScript : MonoBehaviour 
{
	public float movementSpeed;
	
	private int damage;
	
	private Transform targetTransform;
	
	private float timer;
	
	private float fireTime = 3;
	
	public void fire(int pDamage,Transform target)
	{
		damage = pDamage;
		targetTransform = target;
		
		transform.eulerAngles = new Vector3(-60,0,0);
		StartCoroutine(goUpCoroutine());
	}
	
	public int getDamage()
	{
		return damage;
	}
	
	IEnumerator goUpCoroutine()
	{
		// timer accumulates frame time and is reset after the climb, so a later fire call climbs
		// again for the full 3 seconds.
		while(timer <= fireTime)
		{
			yield return new WaitForEndOfFrame();
			transform.position = transform.position + (transform.forward * movementSpeed * Time.deltaTime);		
			timer+= Time.deltaTime;
			yield return Methods._sync(this);
		}
		
		timer = 0;
		transform.LookAt(targetTransform.position);
		while(true)
		{
			yield return new WaitForEndOfFrame();
			transform.position = transform.position + (transform.forward * movementSpeed * Time.deltaTime);			
			yield return Methods._sync(this);
		}
	}
}
