// Stand-in for CN Controls' CNAbstractController, the base of its virtual joystick and touchpads.
// There is no touch screen: the start holds a finger on a control through HoldAt and Lift.
using System;
using UnityEngine;

public abstract class CNAbstractController : MonoBehaviour
{
	public event Action<CNAbstractController> FingerTouchedEvent;
	public event Action<Vector3, CNAbstractController> ControllerMovedEvent;
	public event Action<CNAbstractController> FingerLiftedEvent;

	protected bool IsCurrentlyTweaking { get; set; }
	protected Vector2 CurrentAxisValues { get; set; }

	// The held finger: whether it is down, the axis it is held at, and its screen position.
	protected bool FingerHeld { get; private set; }
	protected Vector2 HeldAxis { get; private set; }
	private Vector2 touchPosition;

	private Camera parentCamera;
	/// <summary>
	/// The camera above this control, else an orthographic camera, else the main camera, else any.
	/// </summary>
	protected Camera ParentCamera
	{
		get
		{
			if (parentCamera != null)
			{
				return parentCamera;
			}
			for (Transform t = transform; parentCamera == null && t != null; t = t.parent)
			{
				parentCamera = t.GetComponent<Camera>();
			}
			// A perspective camera maps every screen point at depth 0 to one spot, so an
			// orthographic (HUD) camera is preferred, as the controls' own camera is.
			foreach (Camera found in FindObjectsOfType(typeof(Camera)))
			{
				if (parentCamera == null && found.orthographic)
				{
					parentCamera = found;
				}
			}
			if (parentCamera == null)
			{
				parentCamera = Camera.main;
			}
			if (parentCamera == null)
			{
				parentCamera = FindObjectOfType(typeof(Camera)) as Camera;
			}
			return parentCamera;
		}
		set
		{
			parentCamera = value;
		}
	}

	/// <summary>
	/// Host-facing (the start's "stick NAME X Y"): puts the finger down if it is not, and holds
	/// the axis at (x, y). A disabled or inactive control takes no touch.
	/// </summary>
	public void HoldAt(float x, float y)
	{
		if (!enabled || !gameObject.activeInHierarchy)
		{
			return;
		}
		HeldAxis = new Vector2(x, y);
		if (FingerHeld)
		{
			return;
		}
		FingerHeld = true;
		touchPosition = ParentCamera != null ? (Vector2)ParentCamera.WorldToScreenPoint(transform.position) : Vector2.zero;
		if (FingerTouchedEvent != null)
		{
			FingerTouchedEvent(this);
		}
	}

	/// <summary>Host-facing (the start's "stick NAME 0 0"): lifts the finger.</summary>
	public void Lift()
	{
		if (!FingerHeld)
		{
			return;
		}
		FingerHeld = false;
		HeldAxis = Vector2.zero;
		ResetControlState();
	}

	void OnDisable()
	{
		Lift();
	}

	public virtual float GetAxis(string axisName)
	{
		if (axisName == "Horizontal")
		{
			return CurrentAxisValues.x;
		}
		if (axisName == "Vertical")
		{
			return CurrentAxisValues.y;
		}
		return 0f;
	}

	/// <summary>Captures the held finger once, when it has just touched.</summary>
	protected virtual bool IsTouchCaptured(out Touch capturedTouch)
	{
		capturedTouch = new Touch();
		capturedTouch.position = touchPosition;
		if (!FingerHeld || IsCurrentlyTweaking)
		{
			return false;
		}
		IsCurrentlyTweaking = true;
		return true;
	}

	/// <summary>
	/// While the captured finger is held, it moves by the held axis each frame and the control
	/// is tweaked with its new screen position.
	/// </summary>
	protected virtual bool TweakIfNeeded()
	{
		if (!IsCurrentlyTweaking || !FingerHeld)
		{
			return false;
		}
		touchPosition += HeldAxis;
		TweakControl(touchPosition);
		return true;
	}

	protected virtual void OnControllerMoved(Vector2 input)
	{
		if (ControllerMovedEvent != null)
		{
			ControllerMovedEvent(new Vector3(input.x, input.y, 0f), this);
		}
	}

	protected virtual void OnFingerLifted()
	{
		if (FingerLiftedEvent != null)
		{
			FingerLiftedEvent(this);
		}
	}

	protected virtual void ResetControlState()
	{
		IsCurrentlyTweaking = false;
		CurrentAxisValues = Vector2.zero;
		OnFingerLifted();
	}

	protected abstract void TweakControl(Vector2 touchPosition);
}
