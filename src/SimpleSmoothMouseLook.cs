using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera/Simple Smooth Mouse Look ")]
public class SimpleSmoothMouseLook : MonoBehaviour {
	/// <summary>
	/// Seconds between shots while the left button is held.
	/// </summary>
	private const float FIRE_RATE = 0.5f;

	private bool canFire = true;

	public Vector2 clampInDegrees = new Vector2(360, 180);
	public Vector2 sensitivity = new Vector2(2, 2);
	public Vector2 smoothing = new Vector2(3, 3);
	public Vector2 targetDirection;
	public Vector2 targetCharacterDirection;
	public Bullet bulletPrefab;

	private Vector2 _mouseAbsolute;
	private Vector2 _smoothMouse;

	private bool missFrame;



	
	// Use this for initialization
	void Start () {
		// Set target direction to the camera's initial orientation.
		targetDirection = transform.localRotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if(Input.GetMouseButton(0)&& canFire)
		{
			//Fire
			bulletPrefab.Spawn(transform.position, transform.rotation);
			// On the frame a shot is fired, the rotation is not applied, so the bullet leaves with
			// the orientation it spawned at; mouse input still builds up.
			missFrame =true;

			canFire = false;
			// Started by name, so the string has to match the coroutine's method name.
			StartCoroutine("enableFire");
		}

		// Allow the script to clamp based on a desired target value.
		var targetOrientation = Quaternion.Euler(targetDirection);
		var targetCharacterOrientation = Quaternion.Euler(targetCharacterDirection);
		
		// Get raw mouse input for a cleaner reading on more sensitive mice.
		var mouseDelta = new Vector2(Input.GetAxisRaw("Mouse X"), Input.GetAxisRaw("Mouse Y"));
		
		// Scale input against the sensitivity setting and multiply that against the smoothing value.
		mouseDelta = Vector2.Scale(mouseDelta, new Vector2(sensitivity.x * smoothing.x, sensitivity.y * smoothing.y));
		
		// Interpolate mouse movement over time to apply smoothing delta.
		_smoothMouse.x = Mathf.Lerp(_smoothMouse.x, mouseDelta.x, 1f / smoothing.x);
		_smoothMouse.y = Mathf.Lerp(_smoothMouse.y, mouseDelta.y, 1f / smoothing.y);
		
		// Find the absolute mouse movement value from point zero.
		_mouseAbsolute += _smoothMouse;
		
		// Clamp and apply the local x value first, so as not to be affected by world transforms.
		if (clampInDegrees.x < 360)
			_mouseAbsolute.x = Mathf.Clamp(_mouseAbsolute.x, -clampInDegrees.x * 0.5f, clampInDegrees.x * 0.5f);
		
		// The pitch uses _mouseAbsolute.y before it is clamped below, so on the frame it crosses
		// the limit it can go one step past.
		var xRotation = Quaternion.AngleAxis(-_mouseAbsolute.y, targetOrientation * Vector3.right);

		if (!missFrame)
			transform.localRotation = xRotation;
		
		// Then clamp and apply the global y value.
		if (clampInDegrees.y < 360)
			_mouseAbsolute.y = Mathf.Clamp(_mouseAbsolute.y, -clampInDegrees.y * 0.5f, clampInDegrees.y * 0.5f);
		
		if(!missFrame) 
			transform.localRotation *= targetOrientation;
		
		var yRotation = Quaternion.AngleAxis(_mouseAbsolute.x, transform.InverseTransformDirection(Vector3.up));
		
		if (!missFrame) 
			transform.localRotation *= yRotation;

		// Reset each frame, so only the firing frame skips rotation.
		missFrame = false;
	}



	IEnumerator enableFire()
	{
		yield return new WaitForSeconds (FIRE_RATE);
		canFire = true;
		
	}
}
