namespace AnimationOrTween
{
	/// <summary>
	/// Type of trigger to use for the tween.
	/// </summary>

	public enum Trigger
	{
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

	/// <summary>
	/// What to do after the animation gets finished.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signed values line up with Direction, so Reverse is -1 and Forward is 1.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do when the object is disabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Chooses how a disabled target is handled when the trigger fires.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Direction to play the tween in. Forward corresponds to what you see in the inspector, Reverse is the opposite.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is 0 and flips the current direction, while the signs match DisableCondition.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
