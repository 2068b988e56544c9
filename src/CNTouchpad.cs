using UnityEngine;

/// <summary>
/// A touch pad emulates the classic computer's mouse. 
/// You can drag twisting the touch point around a region, and the axisValues gives the difference between frames.
/// </summary>
public class CNTouchpad : CNAbstractController
{
  [SerializeField]
  [HideInInspector]
  private bool _isAlwaysNormalized = true;
  /// <summary>
  /// Whether we should normalize our TouchDelta or not.
  /// </summary>
  public bool IsAlwaysNormalized
  {
    get
    {
      return this._isAlwaysNormalized;
    }
    set
    {
      this._isAlwaysNormalized = value;
    }
  }

  /// <summary>
  /// Store previous frame so that we can work out a delta.
  /// </summary>
  public Vector3 PreviousPosition { get; set; }

  /// <summary>
  /// While TweakIfNeeded reports a drag, skip. A touch captured this frame only seeds
  /// PreviousPosition, so the first delta does not start from a stale point.
  /// </summary>
  protected virtual void Update()
  {
    if (this.TweakIfNeeded())
    {
      return;
    }

    Touch capturedTouch;
    if (!this.IsTouchCaptured(out capturedTouch))
    {
      return;
    }

    // If we first register the touch, initialize the previous position.
    this.PreviousPosition = this.ParentCamera.ScreenToWorldPoint(capturedTouch.position);
  }

  protected override void TweakControl(Vector2 touchPosition)
  {
    // Figure out worldspace displacement
    Vector3 nowPosition = this.ParentCamera.ScreenToWorldPoint(touchPosition);
    Vector3 TouchDelta = nowPosition - this.PreviousPosition;

    // If we should normalize our position, do it here.
    if (this.IsAlwaysNormalized)
    {
      // Any nonzero movement becomes length 1, so drag speed is lost.
      TouchDelta.Normalize();
    }

    // Update control state.
    this.CurrentAxisValues = TouchDelta;
    this.OnControllerMoved(TouchDelta);

    // Save to reuse in the next frame.
    this.PreviousPosition = nowPosition;
  }
}
