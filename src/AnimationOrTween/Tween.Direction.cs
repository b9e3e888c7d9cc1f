namespace AnimationOrTween
{
/// <summary>
/// Direction that the tween should play in. Used by the buttons and event listeners to determine
/// which way the animation should play when it's activated.
/// </summary>

public enum Direction
{
	/// <summary>
	/// Numbers follow the play sign: -1 backward, 1 forward, 0 flips.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}
