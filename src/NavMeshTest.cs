/*
 * Makes this object's NavMeshAgent follow targetPos by resetting its destination every frame.
 */
using UnityEngine;

public class NavMeshTest : MonoBehaviour {
	
	public Transform targetPos;

    NavMeshAgent self;

    void Awake()
    {
        self = GetComponent<NavMeshAgent>();
    }

	void Update () {
		self.destination=targetPos.position;
	}
}
