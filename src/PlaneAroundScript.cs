/*
 * Orbits this object around the object tagged Cube, which replaces any center set in the
 * inspector.
 */
using UnityEngine;

public class PlaneAroundScript : MonoBehaviour
{
	private GameObject cube;
	public Transform center;
	public Vector3 axis = Vector3.up;
	public Vector3 desiredPosition;
	public float radius = 2.0f;
	public float radiusSpeed = 0.5f;
	public float rotationSpeed = 80.0f;

	void Start ()
	{
		cube = GameObject.FindWithTag ("Cube");
		center = cube.transform;
		// Snaps to distance radius from the center along the current direction.
		transform.position = (transform.position - center.position).normalized * radius + center.position;
		radius = 2.0f;
	}
	
	void Update ()
	{
		// Orbits at rotationSpeed degrees per second and adds a yaw of rotationSpeed/360 degrees
		// per second. It then drifts back toward distance radius at radiusSpeed units per second.
		transform.RotateAround (center.position, axis, rotationSpeed * Time.deltaTime);

		Vector3 rot = transform.localEulerAngles;

		transform.localEulerAngles = new Vector3(rot.x, rot.y + (rotationSpeed * Time.deltaTime)/360, rot.z);

		desiredPosition = (transform.position - center.position).normalized * radius + center.position;
		transform.position = Vector3.MoveTowards (transform.position, desiredPosition, Time.deltaTime * radiusSpeed);
	}
}
