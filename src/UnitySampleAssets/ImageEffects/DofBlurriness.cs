/*
 * Values 1, 2 and 4, with High taking 2 by following Low.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum DofBlurriness
	{
		Low = 1,
		High,
		VeryHigh = 4
	}
}
