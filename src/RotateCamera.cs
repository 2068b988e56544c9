using UnityEngine;

public class RotateCamera : MonoBehaviour {
	public Transform environmentCamera;
	public float cameraRotSpeed;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Yaw in degrees per second about the camera's own Y axis, independent of frame rate.
		environmentCamera.Rotate(0,cameraRotSpeed * Time.deltaTime,0);
	}
}
