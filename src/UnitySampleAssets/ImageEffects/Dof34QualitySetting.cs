/*
 * Two settings starting at 1, so the default value 0 matches no member.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum Dof34QualitySetting
	{
		OnlyBackground = 1,
		BackgroundAndForeground
	}
}
