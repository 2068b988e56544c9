using UnityEngine;

public class CarrierMovement : MonoBehaviour {

	public float MovementSpeed = 3.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Moves along world forward whatever the rotation, at MovementSpeed units per second.
		transform.Translate(Vector3.forward * Time.deltaTime * MovementSpeed, Space.World);
	}
}
