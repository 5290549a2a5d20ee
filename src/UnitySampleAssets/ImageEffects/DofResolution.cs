/*
 * Values 2, 3 and 4 for High, Medium and Low, so none is 0.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum DofResolution
	{
		High = 2,
		Medium = 3,
		Low = 4
	}
}
