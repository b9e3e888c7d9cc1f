namespace AnimationOrTween 
{
/// <summary>
/// Condition that must be met for an object to be enabled if it is currently disabled when the tween happens.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Explicit values keep existing saved settings stable if entries are reordered.
	/// </summary>
	DoNothing = 0,
	EnableThenPlay = 1,
	IgnoreDisabledState = 2,
}
}
