// Stand-in for 2D Toolkit's tk2dSpriteAnimator: records that the clip was started.
using UnityEngine;

public class tk2dSpriteAnimator : MonoBehaviour
{
	public bool Playing { get; private set; }

	public void Play()
	{
		Playing = true;
	}
}
