/*
 * On Awake, places the object at a spawn point read from PreferenceManager, or at the tutorial
 * point, then stores the next spawn id.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

public class HeliIntroScript : MonoBehaviour {

	public Transform[] Points;
	public Transform tutorialSpawnPoint;
	public GameObject ReachPoint;
	public float time; 

	// Use this for initialization
	void Start () {
	
	}
	void Awake(){
		int spawnId = PreferenceManager.getSpawn();
		Debug.Log ("SpawnId" + spawnId);
		if (PreferenceManager.getGameTutorialShowin ()) {
            // The stored id is 1-based, so it must lie from 1 to Points.Length.
            this.gameObject.transform.position = Points[spawnId-1].transform.position;
		}else{
			this.gameObject.transform.position = tutorialSpawnPoint.position;
		}
		// Wraps the id: with three points, 3 becomes 0 and then 1.
		if ((spawnId) == Points.Length) {
			spawnId = 0;	
		}
		spawnId++;
		PreferenceManager.setSpawn(spawnId);
	}

	void Reached(){
		this.gameObject.GetComponent<MoveHeli> ().onHeliReached ();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
