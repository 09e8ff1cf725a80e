/*
 * Defines the tonemapping modes and two quality levels, Mobile and Standard, as enums.
 */
using UnityEngine;

namespace AmplifyColor
{
	public enum Tonemapping
	{
		Disabled,
		Photographic,
		FilmicHable,
		FilmicACES
	}

	public enum Quality
	{
		Mobile,
		Standard,
	}
}
