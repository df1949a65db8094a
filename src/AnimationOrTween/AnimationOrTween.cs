namespace AnimationOrTween
{
	/// <summary>
	/// Who is activating the tween.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// When clicked or touched.
		/// </summary>

		OnClick,

		/// <summary>
		/// When the collider gets the hover event.
		/// </summary>

		OnHover,

		/// <summary>
		/// When the collider gets the press event.
		/// </summary>

		OnPress,

		/// <summary>
		/// When the collider gets the hover event (on: true, off: false).
		/// </summary>

		OnHoverTrue,

		/// <summary>
		/// When the collider gets the hover event (on: false, off: true).
		/// </summary>

		OnHoverFalse,

		/// <summary>
		/// When the collider gets the press event (on press down: true, on release: false).
		/// </summary>

		OnPressTrue,

		/// <summary>
		/// When the collider gets the press event (on press down: false, on release: true).
		/// </summary>

		OnPressFalse,

		/// <summary>
		/// When the collider gets the activate event.
		/// </summary>

		OnActivate,

		/// <summary>
		/// When the collider gets the activate event (on: true, off: false).
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// When the collider gets the activate event (on: false, off: true).
		/// </summary>

		OnActivateFalse,

		/// <summary>
		/// When the collider gets the double-click event.
		/// </summary>

		OnDoubleClick,

		/// <summary>
		/// When the collider gets the select event.
		/// </summary>

		OnSelect,

		/// <summary>
		/// When the collider gets the select event (on: true, off: false).
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// When the collider gets the select event (on: false, off: true).
		/// </summary>

		OnSelectFalse,
	}

	/// <summary>
	/// Direction that the tween should play with either when activated or when the play(true) or play(false) function is called.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Play it backwards.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Toggle the direction when playing (so if it was playing backwards, next time it's going to play forwards).
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Play it forward.
		/// </summary>

		Forward = 1,
	}

	/// <summary>
	/// Actions that take place when the target is enabled (and the play direction is not toggled).
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enables the object, updates it, and THEN starts the animation.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// Play the animation forward even if the object is disabled.
		/// </summary>

		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Actions that take place when the animation finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Do not disable the target object after the animation finishes playing.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// If it's played forward, disable the game object. After all, it's likely a tooltip that's no longer needed.
		/// </summary>

		DisableAfterForward = 1,

		/// <summary>
		/// If the tween was played in reverse, disable the game object as well.
		/// The direction must be set to 'Reverse', or to 'Toggle', and the last activation had to be classified as 'reverse' for this to work.
		/// </summary>

		DisableAfterReverse = -1,
	}
}
