/*
 * Collects paratrooper drop start and target points from two parent objects and sets how many
 * soldiers to drop from the saved level number. Points are read in child-name order p1, p2 and so
 * on, so the i-th start point pairs with the i-th target point.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParatrooperDropper : MonoBehaviour 
{
	protected const int MIN_DROP_COUNT = 2;
	protected const int MAX_DROP_COUNT = 5;
	
	public EnemySpawnManager spawnManager;
	
	public GameObject dropTargetPointParent;
	public GameObject dropInitialPointParent;
	
	protected List<Transform> dropInitialPoints;
	protected List<Transform> dropTargetPoints;
	
	protected int soldierDropCount;
	
	
	void Awake()
	{
		savePoints();
	}
	
	void savePoints()
	{
		dropInitialPoints = new List<Transform>();
		dropTargetPoints = new List<Transform>();
		
		savePoints(dropInitialPointParent,dropInitialPoints);
		savePoints(dropTargetPointParent,dropTargetPoints);
		
		int level = PreferenceManager.getLevelNumber();
		// Adds one soldier every three levels, capped at five: level 7 gives 2 + 7/3 = 4, and
		// level 9 gives 5.
		soldierDropCount = MIN_DROP_COUNT + level/3;
		if(soldierDropCount >= MAX_DROP_COUNT) soldierDropCount = MAX_DROP_COUNT;
	}
	
	void savePoints(GameObject parent,List<Transform> list)
	{
		for(int i = 0 ; i < parent.transform.childCount ; i++)
		{
			// Children are looked up by the names p1 to pN rather than by index, so a missing name
			// adds null to the list.
			Transform point = parent.transform.FindChild("p" + (i+1));
			list.Add(point);
		}
	}
	
	public int getDropCount()
	{
		return soldierDropCount;
	}
	
	public void drop()
	{
		Debug.Log("Dropping para units");
		for(int i = 0 ; i < soldierDropCount ; i++)
		{
		    Vector3 initailPos = dropInitialPoints[i].position;
		    Vector3 targetPos = dropTargetPoints[i].position;
		}
	}
	
	public void drop(int pCout)
	{
		// Requests are clamped to 2 through 5, and the loop indexes both point lists, so each list
		// needs at least that many points.
		pCout = Mathf.Clamp(pCout,MIN_DROP_COUNT,MAX_DROP_COUNT);
		
		for(int i = 0 ; i < pCout ; i++)
		{
		    Vector3 initailPos = dropInitialPoints[i].position;
		    Vector3 targetPos = dropTargetPoints[i].position;
		}
	}
}
