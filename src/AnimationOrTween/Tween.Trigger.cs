namespace AnimationOrTween
{
/// <summary>
/// List of possible button actions.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// Values are ordered by name; the shown code never reads their numbers.
	/// </summary>
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}
}
