using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation playing direction.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Values are signed so a direction can be multiplied or negated.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Condition that must be met in order for the animation to disable itself.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Matches Direction: disable after the play in the direction with the same sign.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Condition that must be met in order for the animation to be re-enabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// What triggers the tween to play
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False variants fire on just one edge of hover, press, activate or select
		/// state.
		/// </summary>
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
