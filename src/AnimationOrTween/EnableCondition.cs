/*
 * Three choices, numbered 0 to 2, for how a disabled state is treated.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
