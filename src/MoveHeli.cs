/*
 * Flies a helicopter along the child waypoints of movePointParent and times the HUD around that
 * flight. onHeliReached starts the waypoint loop at speed 90; after 5 or 10 seconds the speed
 * drops to 20 and HUD spawning starts. onLevelComplete replaces the loop with a climb and an
 * acceleration that end after 15 seconds. Coroutines are started by name, which
 * StopCoroutine(string) needs to stop them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveHeli : MonoBehaviour {

	private float rad, rotationAngle, angle = 270;
	public float circleSpeed;
	private float reachWait = 10; 
	public float radius, height;
	private float mpX, mpZ;
	public GameObject origin;
	public GameObject movePointParent;
	List<PointData> pointList;

	public float rotationSpeed, movementSpeed;


	public HudScript Hud;


	bool shouldStop;


	int counter;
	float delay;


	void Awake () {
	}	

	// Update is called once per frame
	void Update () {
	
	}



	public void ShowGun(){
		Hud.onStoreClosed ();
	}

	public void onHeliReached() {
		Constants.isIntro = false;


		savePoints();
		startMovement();

			
		if(PreferenceManager.getGameTutorialShowin())
			reachWait = 10;
		else
			reachWait = 5;
		
		StartCoroutine ("heliReached");


		StartCoroutine ("totalUnitsShow");

		movementSpeed = 90;
	}

	IEnumerator heliReached() {

		yield return new WaitForSeconds (reachWait);

		movementSpeed = 20;

		Hud.startSpawning ();
		Hud.showHud ();
	}

	IEnumerator totalUnitsShow() {
		yield return new WaitForSeconds (11f);
		if(PreferenceManager.getLevelNumber() < 6 && PreferenceManager.getGameTutorialShowin())
			Hud.showTotalUnitsDialogue ();
	}

	void savePoints(){
		pointList = new List<PointData> (); 
		for (int i = 0; i < movePointParent.transform.childCount; i++) {

			// Children must be named "1", "2" and so on up to childCount. If a name is missing,
			// Find returns null and GetComponent throws.
			PointData newPoint = movePointParent.transform.Find((i+1)+string.Empty).GetComponent<PointData> ();
			pointList.Add (newPoint);
		}
	}
	public void startMovement(){

		counter = 0;
		StartCoroutine("pointMovementRoutine");	

	}

	public void stopMovement() {
		counter = 0;
		StopCoroutine ("pointMovementRoutine");
	}

	IEnumerator circularMovement(){
		while (true) {
			yield return new WaitForEndOfFrame ();
			// Places the object on a circle of the given radius around origin at the current
			// angle, in degrees and starting at 270, then advances the angle by circleSpeed per
			// second.
			rad = angle * Mathf.Deg2Rad;
			
			mpX = origin.transform.position.x + (radius * Mathf.Cos (rad));
			mpZ = origin.transform.position.z + (radius * Mathf.Sin (rad));
			
			Vector3 newPos = new Vector3 (mpX, height, mpZ);
			
			gameObject.transform.position = newPos;
			
			
			angle = angle + circleSpeed * Time.deltaTime;
			
			rotationAngle = Mathf.Atan2 (transform.position.z,transform.position.x) * Mathf.Rad2Deg;
			transform.localEulerAngles = new Vector3(0, -rotationAngle, 0);
		}
		
	}

	IEnumerator pointMovementRoutine(){
		while (true) {

			yield return new WaitForEndOfFrame();

			Vector3 targetPos = pointList[counter].getPos ();

			Quaternion newRotation = Quaternion.LookRotation(targetPos - transform.position);
			// keep only rotation about y
			newRotation.x = 0.0f; 
			newRotation.z = 0.0f; 
			// The turn is gradual, scaled by deltaTime × rotationSpeed, and movement always
			// follows the current forward, so the path curves toward the target.
			transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * rotationSpeed);	

			transform.position += transform.forward * movementSpeed * Time.deltaTime;

			// Within 100 units the routine waits for that point's delay and then advances. After
			// the last point, counter wraps to 0, so the route loops.
			if(Vector3.Distance(transform.position , targetPos ) <= 100){

				yield return new WaitForSeconds (pointList[counter].delay);

				counter++;

				if(counter == pointList.Count) {
					counter = 0;
				}
		
			}	
		}
	}

	public void onLevelComplete() {

		StopCoroutine ("pointMovementRoutine");

		StartCoroutine ("straightCoroutine");

		StartCoroutine ("stopHeli");
	}

	IEnumerator stopHeli() {

		yield return new WaitForSeconds (15);

		shouldStop = true;
	}

	IEnumerator straightCoroutine() {

		LeanTween.moveLocalY (gameObject, 200, 15);
		while (!shouldStop) {

			yield return new WaitForEndOfFrame();

			// Adds 2 per frame until the speed reaches 150. Starting from 20, that takes 65
			// frames.
			if(movementSpeed < 150)
				movementSpeed += 2 ;

			transform.position += transform.forward * (movementSpeed) * Time.deltaTime;
			
			
		}
	}

}
