/*
 * Moves an object along a chain of waypoints that are children of movePointParent. The point list
 * is built on the first startMovement, and a coroutine steers toward the current point each frame.
 * On arrival it waits for that point's delay and moves on to the next point. After the last point
 * it either starts over or stops, depending on loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WayPointScript : MonoBehaviour 
{
	public GameObject movePointParent;
	private List<PointData> pointList;
	public bool loop;
	public float rotationSpeed;
	public float movementSpeed;

	private int counter;
	private float delay;

	void Awake()
	{

	}

	/// <summary>
	/// Builds the list only once. Later startMovement calls reuse it.
	/// </summary>
	private void savePoints()
	{
		if ( this.pointList != null )
		{
			return;
		}

		this.pointList = new List<PointData>();

		int childCount = this.movePointParent.transform.childCount;

		for ( int i = 0; i < childCount; i++ )
		{

			// Children are looked up by name "1", "2", …, up to the child count. With three
			// children, the names are "1", "2" and "3".
			PointData p = this.movePointParent.transform.Find( string.Empty + (i + 1) ).GetComponent<PointData>();

			this.pointList.Add(p);
		}
	}

	public void startMovement()
	{
		this.savePoints();

		Debug.Log("movement started");

		// Each start begins again from the first waypoint.
		this.counter = 0;

		this.StartCoroutine("pointMovementRoutine");
	}

	IEnumerator pointMovementRoutine()
	{
		while ( true )
		{
			yield return new WaitForEndOfFrame();
			Vector3 targetPos = this.pointList[this.counter].getPos();


			Vector3 newRotation = Quaternion.LookRotation(targetPos - this.transform.position).eulerAngles;
			// The object turns gradually toward the waypoint and moves along its own forward axis,
			// so it follows a curved path.
			this.transform.rotation = Quaternion.Slerp(this.transform.rotation,Quaternion.Euler(newRotation),this.rotationSpeed * Time.deltaTime);
			
			this.transform.position += this.transform.forward * this.movementSpeed * Time.deltaTime;


			// A waypoint counts as reached within 1 unit. The mover then waits for that point's
			// own delay before moving on.
			if ( Vector3.Distance( this.transform.position , targetPos ) <= 1 )
			{
				yield return new WaitForSeconds(this.pointList[this.counter].delay);
				this.counter++;
				// The counter wraps to 0 after the last point. When loop is false, the routine is
				// stopped at that point.
				if ( this.counter == this.pointList.Count )
				{
					this.counter = 0;

					if ( !this.loop )
					{
						this.StopCoroutine("pointMovementRoutine");

					}
				}
			}

			yield return Methods._sync(this);
		}
	}
}
