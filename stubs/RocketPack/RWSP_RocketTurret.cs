// Stand-in for the rocket pack's turret (RWSP_RocketTurret): fires a rocket that carries the
// turret's damage at its Target.
using UnityEngine;

public class RWSP_RocketTurret : MonoBehaviour
{
	public bool AimingAtTarget;
	public float damage;
	public Transform Target;

	public void FireRocketTurret()
	{
		GameObject rocketObject = new GameObject("RWSP_Rocket");
		rocketObject.transform.position = transform.position;
		rocketObject.transform.rotation = transform.rotation;
		SphereCollider trigger = rocketObject.AddComponent<SphereCollider>();
		trigger.isTrigger = true;
		trigger.radius = 0.5f;
		Rigidbody body = rocketObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		RWSP_Rocket rocket = rocketObject.AddComponent<RWSP_Rocket>();
		rocket.damage = damage;
		rocket.turret = this;
		// Not aiming, the rocket flies straight along the turret's facing.
		rocket.target = AimingAtTarget ? Target : null;
	}
}
