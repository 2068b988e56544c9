/*
 * Moves the object while arrow keys are held, at camera_velocity units per second scaled by frame
 * time. Left and right shift X and Z by equal and opposite amounts; up and down change only Y.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

	/// <summary>
	/// Position copied in Start; each held key rebuilds the transform from this copy, overwriting
	/// any move made elsewhere.
	/// </summary>
	private float posX, posZ, posY;
	int camera_velocity = 10;
	// Use this for initialization
	void Start () {
		posX = transform.position.x;
		posY = transform.position.y;
		posZ = transform.position.z;
	}
	
	// Update is called once per frame

	void Update () {
		if (Input.GetKey(KeyCode.LeftArrow))
		{
			posX -= camera_velocity * Time.deltaTime;
			posZ += camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX,posY,posZ);
		}

		if (Input.GetKey(KeyCode.RightArrow))
		{
			posX += camera_velocity * Time.deltaTime;
			posZ -= camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX,posY,posZ);
		}

		if (Input.GetKey(KeyCode.UpArrow))
		{
			posY += camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX,posY,posZ);
		}

		if (Input.GetKey(KeyCode.DownArrow))
		{
			posY -= camera_velocity * Time.deltaTime;
			transform.position = new Vector3(posX,posY,posZ);
		}
	}
}
