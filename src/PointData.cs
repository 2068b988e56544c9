/*
 * Marks a waypoint that has a per-point wait delay. getPos returns its live world position.
 */
using UnityEngine;

public class PointData : MonoBehaviour 
{
	public float delay;
	private Vector3 curPos;


	void Start()
	{
		this.curPos = this.transform.position;
	}

	public Vector3 getPos()
	{
		return this.transform.position;
	}
}
