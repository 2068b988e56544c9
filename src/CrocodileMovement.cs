using UnityEngine;
using Pathfinding;

/// <summary>
/// Seeker comes from the A* Pathfinding Project.
/// </summary>
[RequireComponent(typeof(Seeker))]
public class CrocodileMovement : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
