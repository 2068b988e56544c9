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
    /// Removes the colliding object; the burst spawns at the prefab's stored position.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        GameObject temp = (GameObject)Instantiate(particleBoom);
        Destroy(collision.gameObject);
    }
}
