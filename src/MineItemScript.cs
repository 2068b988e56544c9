/*
 * Runs a pooled mine: onSpawn places it on a grid cell with a damage value and shows it. Either
 * recycle method starts disableItem, which waits, raises OnMineRecycled with that cell and hands
 * the object back through Recycle.
 */
using UnityEngine;
using System.Collections;

//Gun component to activate for Mines Gun
public class MineItemScript : MonoBehaviour
{
	public static event System.Action<int, int> OnMineRecycled;
	public ParticleEmitter particles;

	private int row, col;
	private float damage;
	private float recycleWait;
	
	public void onSpawn (int pRow, int pCol, float pDamage,Vector3 pos)
	{
		transform.position = pos;
		row = pRow;
		col = pCol;
		damage = pDamage;
		gameObject.name = "Mine";
		renderer.enabled = true;
		collider.enabled = true;

	}

	public void onRecycle ()
	{
		renderer.enabled = false;
		collider.enabled = false;
		particles.emit = true;
		// The 1.5 second wait lets the particle burst play out. onSimpleRecycle leaves the
		// renderer, collider and particles as they are.
		recycleWait = 1.5f;
		StartCoroutine ("disableItem");
	}

	public void onSimpleRecycle(){
		recycleWait = 0f;
		StartCoroutine ("disableItem");
	}

	IEnumerator disableItem ()
	{
		yield return new WaitForSeconds (recycleWait);
		if (OnMineRecycled != null) {
			OnMineRecycled (row, col);
		}

		particles.emit = false;
		this.Recycle<MineItemScript> ();
	}

	public float Damage {
		get {
			return damage;
		}
		set {
			damage = value;
		}
	}

}
