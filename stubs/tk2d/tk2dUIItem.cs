// Stand-in for 2D Toolkit's tk2dUIItem (a touchable UI button).
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnUp;
	public event Action OnClick;

	// Host-facing: the object and method a scene's button sends its click to.
	public GameObject messageTarget;
	public string messageMethod;

	/// <summary>
	/// Host-facing (the start's "tap NAME"): a full press and release. A disabled collider locks
	/// the button, as the tutorials do, and the tap is refused.
	/// </summary>
	public bool Tap()
	{
		Collider itemCollider = GetComponent<Collider>();
		if (itemCollider != null && !itemCollider.enabled)
		{
			return false;
		}
		if (OnDown != null)
		{
			OnDown();
		}
		if (OnUp != null)
		{
			OnUp();
		}
		if (OnClick != null)
		{
			OnClick();
		}
		if (messageTarget != null && !string.IsNullOrEmpty(messageMethod))
		{
			messageTarget.SendMessage(messageMethod);
		}
		return true;
	}
}
