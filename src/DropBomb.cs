/*
 * Drops a salvo of bombs the first time the trigger is entered after each enable. OnEnable clears
 * bombsDropped and OnTriggerEnter sets it. It then spawns AirParent.mTotalBombs bombs with random
 * tilts and starts a five-second coroutine.
 */
using UnityEngine;
using System.Collections;

public class DropBomb : MonoBehaviour {

    public float SPEED = 200f;
    public GameObject player;
    public AirStrikeBomb bombPrefab;
    public AirStrikeScript AirParent;
    float distance = 0f;
    private int mAirStrikeLevel;
    private int mTotalBombs;
    private int mTotalPlanes;
    bool bombsDropped = false;
    const float MAX_THROW_ANGLE = 10.0f;
    const float DROP_BOMB_DISTANCE = 1.0f;
    const float ROTATION_SPEED = 100.0f;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
    Vector3 startingPos;

    public AudioSource jetSound, launchSound;
	void Update () 
    {
	    
	}

    void OnEnable()
    {
        bombsDropped = false;
    }

    void OnTriggerEnter(Collider collision)
    {
        if (bombsDropped) return;
        bombsDropped = true;
        for (int i = 0; i < AirParent.mTotalBombs; i++)
        {
            // Integer Random.Range excludes 100, so 51 to 99 (49 of 100 values) give -1 and 0 to
            // 50 give 1. Each bomb's X and Z tilt is a random angle of up to MAX_THROW_ANGLE with
            // its sign, for example -7.3 degrees.
            float sign = (Random.Range(0, 100) > 50) ? -1 : 1;
            float sign1 = (Random.Range(0, 100) > 50) ? -1 : 1;
            AirStrikeBomb bomb = bombPrefab.Spawn(gameObject.transform.position, Quaternion.Euler(sign1 * Random.Range(0.0f, MAX_THROW_ANGLE), 0.0f, sign * Random.Range(0.0f, MAX_THROW_ANGLE)));
            bomb.dropBomb(0);
        }
        StartCoroutine(recycleSelf());
    }

    IEnumerator recycleSelf()
    {
        yield return new WaitForSeconds(5f);
    }
}
