/*
 * Turns the turret toward the point where the mouse ray meets a horizontal plane through the
 * turret, and spawns a pooled bullet at the gun on left click. Start creates pools for the bullet
 * prefab and its explosion prefab.
 */
using UnityEngine;

public class Turret : MonoBehaviour {

    public Bullet bulletPrefab;
    public Transform gun;

	// Use this for initialization
    void Start() 
    {
        bulletPrefab.CreatePool();
        bulletPrefab.explosionPrefab.CreatePool();
	}
	
	// Update is called once per frame
	void Update () 
    {
        Plane playerPlane = new Plane(Vector3.up, transform.position);

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        float hitdist = 0.0f;

        // Raycast fails when the ray is parallel to the plane or points away from it; then the
        // turret neither turns nor fires that frame.
        if (playerPlane.Raycast(ray, out hitdist))
        {
            Vector3 targetPoint = ray.GetPoint(hitdist);
            Vector3 targetDir = (targetPoint - transform.position).normalized;

            Quaternion targetRotation = Quaternion.LookRotation(targetDir);

            // Eases toward the target: at 60 fps each frame covers about a sixth (10 × 0.0167) of
            // the remaining rotation.
            transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, 10.0f * Time.deltaTime);

            if (Input.GetMouseButtonDown(0))
            {
                //Shoot the bullet!
                bulletPrefab.Spawn(gun.position, gun.rotation);
            }
        }
	}
}
