/*
 * Eases this object's x toward the target's x each frame via SmoothDamp, whose state velocity.x
 * keeps; y and z stay put.
 */
using UnityEngine;

public class FollowScript : MonoBehaviour {
	public Transform target;
	public float smoothTime;
	protected Vector2 velocity;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float posX = Mathf.SmoothDamp(transform.position.x, target.position.x, ref velocity.x, smoothTime);
		transform.position = new Vector3(posX, transform.position.y, transform.position.z);
	}
}
