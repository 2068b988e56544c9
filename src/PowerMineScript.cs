/*
 * Plants concentric rings of pooled mines around the player, 15 per ring, with the ring count set
 * by the saved mine level. A rows×15 status grid marks occupied slots, and the static recycle
 * event clears a slot, so a later deploy refills only the gaps. resetPower recycles active mines
 * and rebuilds the grid from the current level.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerMineScript : MonoBehaviour {
	//upgrade values
	private const int TOTAL_MINES = 15;
	private const float MINE_DEFAULT_RADIUS = 10;
	//avaialbe Space in between mines
	private const float MINE_POS_STEP = 3;
	private const float BASE_MINE_DAMAGE = 12;
	private const float MINE_DAMAGE_STEP = 6;

	public MineItemScript minePrefab;
	public GameObject player;
	private int minePowerLevel;
	int rows;
	bool[,] minesStatus;
	float angleStep;
	float mpX, mpZ;
	float MINE_RADIUS = MINE_DEFAULT_RADIUS;

	List<MineItemScript> plantedMinesList;

	void OnEnable () {
		MineItemScript.OnMineRecycled += onMineDestroyed;
	}

	void OnDisable () {
		MineItemScript.OnMineRecycled -= onMineDestroyed;
	}
	
	// Use this for initialization
	void Start () {
		mineInit ();
		// The pool is sized once, for the rows found at startup.
		ObjectPool.CreatePool<MineItemScript> (minePrefab, rows * TOTAL_MINES);
	
	}

	public void deployMines(){



		float angle = 0;
		Vector3 origin = player.transform.position;
		float rad = 0;
		MINE_RADIUS = MINE_DEFAULT_RADIUS;
		float tDamage = BASE_MINE_DAMAGE;
		for (int i = 0; i < rows; i++) {

			for (int j = 0; j< TOTAL_MINES; j++) {
				if ( !minesStatus[i,j]	) {
					minesStatus[i,j] = true;

					// The angle keeps accumulating across rings. Fifteen steps of 24° cover a full
					// circle, and the extra 12° per ring shifts ring k by 12·k degrees, so ring 1
					// starts at 12° and ring 2 at 24°.
					rad = (angle) * Mathf.Deg2Rad;


					mpX = origin.x + (MINE_RADIUS * Mathf.Cos (rad));
					mpZ = origin.z + (MINE_RADIUS * Mathf.Sin (rad));
				
					Vector3 newPos = new Vector3 (mpX, origin.y, mpZ);
				
					MineItemScript newMine = ObjectPool.Spawn(minePrefab);
					newMine.onSpawn(i, j, tDamage + minePowerLevel, newPos);

					plantedMinesList.Add(newMine);

				}
				angle = angle + angleStep;
			}

			// Each outer ring is 3 units wider and deals 6 more base damage. Ring 0 at radius 10
			// deals 12 plus the mine level; ring 1 at radius 13 deals 18 plus it.
			tDamage = tDamage + MINE_DAMAGE_STEP;
			angle = angle + (angleStep/2);
			MINE_RADIUS = MINE_RADIUS+MINE_POS_STEP;
			}


	}

	public void resetPower(){
		for (int i = 0; i < plantedMinesList.Count; i++) {
			if (plantedMinesList[i].gameObject != null && plantedMinesList[i].gameObject.activeSelf) {
				Debug.Log("simple recycle");
				plantedMinesList[i].onSimpleRecycle();
			}
		}
		mineInit ();
	
	}


	private void mineInit(){
	
		plantedMinesList = new List<MineItemScript> ();
		minePowerLevel = PreferenceManager.getMinesLevel ();

		if (minePowerLevel >= Constants.LV_AIRSTRIKE_3) {
			rows = 5;
		} else if (minePowerLevel >= Constants.LV_AIRSTRIKE_2) {
			rows = 3;
		} else {

			rows = 1;
			
		}
		minesStatus = new bool[rows, TOTAL_MINES];
		angleStep = 24;

	}

	private void onMineDestroyed(int row, int col){
		minesStatus [row, col] = false;
	}
}
