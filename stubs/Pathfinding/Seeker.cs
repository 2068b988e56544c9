// Stand-in for the A* Pathfinding Project's Seeker component (src only requires it to exist).
using UnityEngine;

namespace Pathfinding
{
	public class Seeker : MonoBehaviour
	{
	}
}
