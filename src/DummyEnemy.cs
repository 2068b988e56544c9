using UnityEngine;

public class DummyEnemy : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		transform.position = transform.position;
	}

    void OnTriggerEnter(Collider collider)
    {
        Debug.Log(collider.name);
        // Compares the exact object name, so renamed explosion objects are not matched.
        if (collider.name.Equals("P_Explosion"))
        {
            Debug.Log("Damage=" + Constants.LASER_DAMAGE);
        }
    }
}
