// Stand-in for 2D Toolkit's tk2dCamera; the HUD only uses its Component/Behaviour members.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
}
