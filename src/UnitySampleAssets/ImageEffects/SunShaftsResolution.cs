/*
 * Three resolution choices, with Low at 0, Normal at 1 and High at 2.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum SunShaftsResolution
	{
		Low,
		Normal,
		High
	}
}
