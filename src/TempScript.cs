/*
 * Creates a level manager with the value 50 and loops over its enemy count.
 */
using UnityEngine;

public class TempScript : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		AsLevelManager mManager = new AsLevelManager(50);
		
		for (int i = 1; i < mManager.getTotalEnemies(); i++)
		{
			
		}
	}
}
