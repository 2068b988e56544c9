// Stand-in for the rocket pack's rocket (RWSP_Rocket): flies toward its target each frame and is
// gone after hitting anything but its own turret, or after its flight time.
using UnityEngine;

public class RWSP_Rocket : MonoBehaviour
{
	public float damage;
	internal RWSP_RocketTurret turret;
	internal Transform target;

	private const float SPEED = 30f;
	private const float LIFETIME = 10f;
	private float flown;

	void Update()
	{
		float step = SPEED * Time.deltaTime;
		if (target != null)
		{
			transform.LookAt(target);
			transform.position = Vector3.MoveTowards(transform.position, target.position, step);
		}
		else
		{
			transform.position += transform.forward * step;
		}
		flown += Time.deltaTime;
		if (flown >= LIFETIME)
		{
			Destroy(gameObject);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (turret != null && other.gameObject == turret.gameObject)
		{
			return;
		}
		Destroy(gameObject);
	}
}
