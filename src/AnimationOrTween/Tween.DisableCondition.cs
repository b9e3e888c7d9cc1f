namespace AnimationOrTween 
{
/// <summary>
/// Condition that must be met in order for an object to be disabled after it's done playing a tween.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Values mirror Direction, so -1 and 1 match Reverse and Forward.
	/// </summary>
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}
}
