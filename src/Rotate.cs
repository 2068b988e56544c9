/*
 * Spins the object about its local up axis at 100 degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	
	void FixedUpdate() {
		transform.localRotation = transform.localRotation*Quaternion.AngleAxis(100*Time.deltaTime, Vector3.up);
	}
}
