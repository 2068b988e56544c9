/*
 * Runs the air strike power. The squadron object slides forward, and the lead jet releases a
 * spread of pooled bombs as it passes over the player. The group then slides back and raises
 * OnAirstrikeComplete. setPowerDetails runs at Start and on every launch: it sets bomb and plane
 * counts from the saved upgrade level and writes the shared strike damage.
 */
using UnityEngine;
using System.Collections;

public class AirStrikeScript : MonoBehaviour 
{
	private const float MAX_THROW_ANGLE = 10;
	private const float DROP_BOMB_DISTANCE = .5f;
	private const float ROTATION_SPEED = 100;
	
	public GameObject player;
	public GameObject jet;
	public GameObject[] planes;
	
	public AirStrikeBomb bombPrefab;
			
	private float distance;
	
	private int mAirStrikeLevel;
	public int mTotalBombs;
	private int mTotalPlanes;
	
	
	private bool bombsDropped;

	
	private Vector3 startingPos;
	
	public float 	SPEED = 200;
	
	public AudioSource jetSound;
	public AudioSource launchSound;
	
	public static event System.Action OnAirstrikeComplete;
	
	void Start () 
	{
		setPowerDetails();
		
		ObjectPool.CreatePool<AirStrikeBomb>(bombPrefab,mTotalBombs);
	}
	
	public void launchStrike()
	{
		resetPowerSettings();
		// Moves to local z 200 over 6 seconds; resetPosition then sends the group back to z -350
		// and raises the completion event.
		LeanTween.moveLocalZ(gameObject,200,6).setOnComplete(resetPosition);
		// The lead jet drops the bombs as it passes over the player.
		StartCoroutine("moveJets", jet);
		
		Methods.playSound(jetSound);
	}
	
	public void resetPosition()
	{
		LeanTween.moveLocalZ(gameObject,-350,1);
		for(int i = 0 ; i < mTotalPlanes ; i++)
		{
			planes[i].SetActive(false);
			planes[i].transform.LookAt(player.transform.position);
		}
		if(OnAirstrikeComplete!=null)
			OnAirstrikeComplete();
	}
	
	public void resetPowerSettings()
	{
		bombsDropped = false;
		for(int i = 0 ; i < mTotalPlanes ; i++)
		{
			planes[i].SetActive(true);
		}
		setPowerDetails();
	}
	
	IEnumerator moveJets(GameObject Jetplane)
	{
		while (true)
		{
			yield return new WaitForEndOfFrame();			
			
			distance = Jetplane.transform.position.z - player.transform.position.z;
			// Bombs go once per launch, when the jet is within half a unit of the player along z.
			// bombsDropped blocks repeats until resetPowerSettings clears it.
			if(Mathf.Abs(distance) < DROP_BOMB_DISTANCE && !bombsDropped)
			{
				Methods.playSound(launchSound);
				bombsDropped = true;
				for (int i = 0 ; i < mTotalBombs ; i++)
				{
					
					// Each bomb gets an independent tilt of up to 10 degrees on x and z, with a
					// random sign per axis. Random.Range(0, 100) returns 0 to 99, so a value above
					// 50 gives -1 in 49 of 100 draws.
					float sign = (Random.Range(0, 100) > 50 ? -1 : 1);
					float sign2 = (Random.Range(0, 100) > 50 ? -1 : 1);
					AirStrikeBomb bomb = bombPrefab.Spawn(Jetplane.transform.position,Quaternion.Euler(sign2*Random.Range(0f,MAX_THROW_ANGLE),0,sign*Random.Range(0f,MAX_THROW_ANGLE)));
					bomb.dropBomb(2);
				}
				
				StartCoroutine("recycleSelf");
			}			
			yield return Methods._sync(this);
		}
	}
	
	IEnumerator recycleSelf()
	{
		// Five seconds after the drop, jet tracking stops, completion is raised and the planes
		// hide. resetPosition raises the same event when its tween ends.
		yield return new WaitForSeconds(5);
		StopCoroutine("moveJets");
		if(OnAirstrikeComplete!=null)
			OnAirstrikeComplete();
		for(int i = 0 ; i < mTotalPlanes ; i++)
		{
			planes[i].SetActive(false);
		}
	}
	
	public void setPowerDetails()
	{
		mAirStrikeLevel = PreferenceManager.getAirStrikeLevel();
		
		// Tiers are tested from the highest down, so a level at or above LV_AIRSTRIKE_4 gets 40
		// bombs and 4 planes before any lower tier is checked.
		if(mAirStrikeLevel >= Constants.LV_AIRSTRIKE_4)
		{
			mTotalBombs = 40;
			mTotalPlanes = 4;
		}
		else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3)
		{
			mTotalBombs = 30;
			mTotalPlanes = 4;
		}
		else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2)
		{
			mTotalBombs = 20;
			mTotalPlanes = 3;
		}
		else
		{
			mTotalPlanes = 2;
			mTotalBombs = 15;
		}
		
		// Damage grows linearly with level: base plus level times the upgrade step, so level 3
		// gives base + 3 steps.
		Constants.AIRSTRIKE_DAMAGE = Constants.AIR_STRIKE_BASE_DAMAGE + (mAirStrikeLevel*Constants.SPECIAL_POWER_DAMAGE_UPGRADE);
	}
	
}
