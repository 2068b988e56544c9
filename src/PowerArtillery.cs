/*
 * Launches the artillery power. Each call refreshes the fire count from the saved upgrade level,
 * then spawns that many pooled missiles, one per fire point, and has each pick a target and fly.
 * It also writes the shared strike damage with the same formula the air strike uses.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerArtillery : MonoBehaviour 
{
	public ArtilleryFire artillaryMisslesPrefab;
	private ArtilleryFire missile;
	
	public GameObject FirePointParent;
	
	private List<GameObject> firePointList;
	
	private int mAirStrikeLevel;
	private int mTotalFires;
	
	void Awake () 
	{
		ObjectPool.CreatePool<ArtilleryFire>(artillaryMisslesPrefab,10);
		saveFirePoints();
	}
	
	public void fireartillary()
	{
		setPowerDetails();
		// Fire point i is used for missile i, so FirePointParent needs at least 10 children for
		// the top tier.
		for (int i = 0; i < mTotalFires; i++) 
		{
			missile = ObjectPool.Spawn<ArtilleryFire>(artillaryMisslesPrefab,firePointList[i].transform.position);
			missile.onSpawn();
			missile.FireAttillery();
		}
	}
	
	void saveFirePoints()
	{
		firePointList = new List<GameObject>();
		
		foreach(Transform t in FirePointParent.transform)
		{			
			firePointList.Add(t.gameObject);
		}
	}

	public void setPowerDetails()
	{
		mAirStrikeLevel = PreferenceManager.getAirStrikeLevel();
		
		if(mAirStrikeLevel >= Constants.LV_AIRSTRIKE_4)
		{
			mTotalFires = 10;
		}
		else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_3)
		{
			mTotalFires = 8;
		}
		else if (mAirStrikeLevel >= Constants.LV_AIRSTRIKE_2)
		{
			mTotalFires = 6;
		}
		else
		{
			mTotalFires = 4;
		}
		
		Debug.Log("mTotalFires" + mTotalFires);
		Constants.AIRSTRIKE_DAMAGE = Constants.AIR_STRIKE_BASE_DAMAGE + (mAirStrikeLevel*Constants.SPECIAL_POWER_DAMAGE_UPGRADE);
	}
}
