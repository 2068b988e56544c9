using UnityEngine;

/// <summary>
/// Keeps the camera at an offset from its target, looking at it. AimView moves it to the closer
/// aim offset and defaultView back.
/// </summary>
public class CameraFollowExample : MonoBehaviour
{
	public Transform target;
	public Vector3 defaultOffset = new Vector3(0, 3, -6);
	public Vector3 aimOffset = new Vector3(0.5f, 1.8f, -2);

	private Vector3 currentOffset;

	void Start()
	{
		currentOffset = defaultOffset;
	}

	// Runs after the target has moved in its Update.
	void LateUpdate()
	{
		transform.position = target.position + currentOffset;
		transform.LookAt(target);
	}

	public void AimView()
	{
		currentOffset = aimOffset;
	}

	public void defaultView()
	{
		currentOffset = defaultOffset;
	}
}
