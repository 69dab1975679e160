namespace AnimationOrTween
{
	/// <summary>
	/// Direction tells the tween which direction to head in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction, and Toggle at 0 falls back on the current play state.
		/// </summary>
		Reverse = -1,	// Play the tween in reverse (from end to beginning)
		Toggle	= 0,	// If the tween is playing, then it will play in reverse. It it's stopped it will play forward.
		Forward = 1,	// Play the tween forward (from beginning to end)
	}

	/// <summary>
	/// Disable condition makes it possible to auto-disable some colliders and rigidbodies after the tween is finished.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// After this tween plays in reverse, it will disable itself.
		/// </summary>

		DisableAfterReverse		= -1,

		/// <summary>
		/// Tween will not disable itself. This is the default value.
		/// </summary>

		DoNotDisable			= 0,

		/// <summary>
		/// After this tween finishes playing forward, it will disable itself.
		/// </summary>

		DisableAfterForward		= 1,
	}

	/// <summary>
	/// Condition on a target object that will cause it to enable itself during onClick/whileHover/whilePressed events.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,		// Do nothing
		EnableThenPlay = 1,	// Enable the target if it's not active
	}

	/// <summary>
	/// List of all supported events
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// These values are set explicitly, so reordering the lines keeps the numbers that are
		/// stored.
		/// </summary>
		OnClick					= 0,	// When the collider gets clicked on
		OnHover					= 1,	// While the mouse is hovering over the specified collider
		OnPress					= 2,	// While the mouse or touch is pressing the specified collider
		OnHoverTrue				= 3,	// The moment the mouse hovers over the collider
		OnHoverFalse			= 4,	// The moment the mouse stops hovering over the collider
		OnPressTrue				= 5,	// The moment the mouse or touch gets pressed
		OnPressFalse			= 6,	// The moment the mouse or touch gets released
		OnActivate				= 7,	// OnActivate(true) gets called
		OnActivateTrue			= 8,	// OnActivate(true)
		OnActivateFalse			= 9,	// OnActivate(false)
		OnDoubleClick			= 10,	// Double-click event
		OnSelect				= 11,	// Called on Unity's OnSelect event
		OnSelectTrue			= 12,	// On Unity's OnSelect event when 'true' is sent
		OnSelectFalse			= 13,	// On Unity's OnSelect event when 'false' is sent
	}
}
