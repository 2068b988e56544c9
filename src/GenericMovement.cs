/*
 * Moves an enemy toward the player and triggers its attached cannon. startMovement picks a
 * coroutine by Movement. Straight advances until a separate distance watcher reaches stopDistance
 * and opens fire. Helicopter_Circle closes in, then circles the player. P_Straight flies passes,
 * firing when near and turning back when far. The player reference is set in Awake, which must run
 * before movement starts. stopMovementAndFire halts every coroutine and the cannon.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class GenericMovement : MonoBehaviour 
{	
	public float movementSpeed;
	public float stopDistance;

	public enum MovementType
	{
		Straight,
		Helicopter_Circle,
		PlaneRotate,
		P_Straight,
		P_StraightToUp,
	};
	
	public MovementType Movement;
	public Canon canonScript;
	
	GameObject player;

	
	private float currentDistance;
	
	public float rotationSpeed;
	
	public float planeFireDistance;
	public float planeReturnDistance;
	public float planeLookBackTime;
	
	void Start()
	{
		
	}
		
	void Awake()
	{		
		player = Methods.getPlayer();
	}
	
	public void startMovement()
	{
		// PlaneRotate and P_StraightToUp have no case here, so startMovement starts nothing for
		// them.
		switch(Movement)
		{
			case MovementType.Straight :
				StartCoroutine("straightCoroutine");				
			break;
			
			case MovementType.Helicopter_Circle :
				StartCoroutine("rotateAroundPlayer");				
			break;
			
			
			case MovementType.P_Straight :
				StartCoroutine("planeStraightRoutine");
			break;
		}
	}
	
	IEnumerator straightCoroutine()
	{
		customLookAt();
		// Stopping is handled by distanceCoroutine, which ends this loop by name once the unit is
		// within stopDistance.
		StartCoroutine("distanceCoroutine");
		while(true)
		{
			yield return new WaitForEndOfFrame();			
			transform.position = transform.position + (transform.forward * movementSpeed * Time.deltaTime);
			yield return Methods._sync(this);
		}

	}
	
	IEnumerator distanceCoroutine()
	{
		currentDistance = Vector3.Distance(player.transform.position,transform.position);
		while(currentDistance > stopDistance)
		{			
			yield return new WaitForEndOfFrame();
			currentDistance = Vector3.Distance(player.transform.position,transform.position);
			yield return Methods._sync(this);
		}
		
		canonScript.setFire(gameObject.transform);
		StopCoroutine("straightCoroutine");
		Debug.Log("Firring************************S");
	}
	
	void customLookAt()
	{
		transform.LookAt(player.transform.position);
		// Keeps only the yaw, so the unit faces the player on the ground plane without pitching up
		// or down.
		transform.eulerAngles = new Vector3(0,transform.eulerAngles.y,0);
	}
	
	IEnumerator rotateAroundPlayer()
	{
		customLookAt();
		float distance = Vector3.Distance(transform.position,player.transform.position);
		while(distance > stopDistance)
		{			
			yield return null;
			transform.position = transform.position + (transform.forward * movementSpeed * Time.deltaTime);
			distance = Vector3.Distance(transform.position,player.transform.position);
			yield return Methods._sync(this);
		}
		
		canonScript.setFire(gameObject.transform);
		// Circling happens only once the tutorial has been shown; before that, the helicopter
		// holds position after opening fire.
		if(PreferenceManager.getGameTutorialShowin())
		{
		    while(true)
		    {
			    transform.RotateAround(player.transform.position,Vector3.up,rotationSpeed * Time.deltaTime);
			    yield return null;
		    }
		}
	
	}
	
	IEnumerator planeStraightRoutine()
	{
		
		customLookAt();
		Vector3 startPos = transform.position;
		float distance = Vector3.Distance(transform.position,player.transform.position);
		bool hasFired = false;
		while(true)
		{			
			yield return null;
			transform.position = transform.position + (transform.forward * movementSpeed * Time.deltaTime);
			distance = Vector3.Distance(transform.position,player.transform.position);
			
			// hasFired makes each pass fire once. The plane fires inside planeFireDistance, then
			// beyond planeReturnDistance it starts a 180 degree turn and rearms.
			if(!hasFired)
			{
				if(distance < planeFireDistance)
				{
					hasFired = true;
					canonScript.startPlaneFire();
				}
			}
			else if(distance > planeReturnDistance)
			{
				LeanTween.rotateY(gameObject,transform.eulerAngles.y + 180,planeLookBackTime).setOnComplete(OnRotationComplete);
				hasFired = false;
			}
			
			yield return Methods._sync(this);
		}
	}
	
	public void OnRotationComplete()
	{
		// After the turn tween, re-aims flat at the player so the next pass heads straight in.
		customLookAt();
	}
	
	public void stopMovementAndFire()
	{
		StopAllCoroutines();
		canonScript.stopAllFire();
	}
}
