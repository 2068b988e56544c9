/// <summary>
/// Direction of the shark's sinusoidal swim. SharkMovement multiplies by the value, so it is a
/// sign: FORWARD keeps the curve, BACKWARD mirrors it.
/// </summary>
public enum SinusoidalDirectionMovement
{
	FORWARD = 1,
	BACKWARD = -1
}
