using UnityEngine;

/// <summary>
/// Touchpad that keeps on firing its "delta" even after the touch has been lifted.
/// </summary>
public class CNThrowableTouchpad : CNTouchpad
{
  /// <summary>
  /// The amount of inertia admitted.
  /// </summary>
  [HideInInspector]
  [SerializeField]
  private float _speedDecay = 0.9f;
  public float SpeedDecay
  {
    get
    {
      return this._speedDecay;
    }
    set
    {
      this._speedDecay = value;
    }
  }

  /// <summary>
  /// Leaves CurrentAxisValues untouched, so Update keeps decaying them after the finger lifts.
  /// </summary>
  protected override void ResetControlState()
  {
    this.IsCurrentlyTweaking = false;
    this.OnFingerLifted();
  }

  protected override void Update()
  {
    base.Update();

    // Stop completely if speed is below a threshold... if not, we'll drift forever.
    if (this.CurrentAxisValues.sqrMagnitude <= 0.001f)
    {
      this.CurrentAxisValues = Vector2.zero;
      return;
    }

    // At 0.9, a value of 1 falls to about 0.35 after ten frames.
    this.CurrentAxisValues *= this.SpeedDecay;
    this.OnControllerMoved(this.CurrentAxisValues);
  }
}
