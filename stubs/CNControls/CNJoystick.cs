// Stand-in for CN Controls' CNJoystick: while the finger is held, it reports the held axis
// (at most length 1) every frame.
using UnityEngine;

public class CNJoystick : CNAbstractController
{
	protected virtual void Update()
	{
		if (TweakIfNeeded())
		{
			return;
		}
		Touch capturedTouch;
		if (IsTouchCaptured(out capturedTouch))
		{
			TweakControl(capturedTouch.position);
		}
	}

	protected override void TweakControl(Vector2 touchPosition)
	{
		Vector2 axis = HeldAxis;
		if (axis.magnitude > 1f)
		{
			axis = axis.normalized;
		}
		CurrentAxisValues = axis;
		OnControllerMoved(axis);
	}
}
