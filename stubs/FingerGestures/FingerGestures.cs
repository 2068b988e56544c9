// Stand-in for the FingerGestures library: src only names the SwipeDirection type.
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection
	{
	}
}
