using UnityEngine;

public class BulletGroundCollision : MonoBehaviour {
    public GameObject particleBoom;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Removes the colliding object; the burst spawns where that object hit.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        Instantiate(particleBoom, collision.transform.position, particleBoom.transform.rotation);
        Destroy(collision.gameObject);
    }
}
