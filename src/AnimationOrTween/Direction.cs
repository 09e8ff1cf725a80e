/*
 * The sign of each value carries the meaning: negative reverses, zero toggles, positive goes
 * forward.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
