using UnityEngine;

/// <summary>
/// Type of PlayerScript.wobble. Nothing is read from it: the player's shake is PlayerScript's own
/// wobbleShop through CameraShake.
/// </summary>
public class ShipWobble : MonoBehaviour
{
}
