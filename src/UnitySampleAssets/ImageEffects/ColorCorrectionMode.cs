/*
 * Picks simple or advanced color correction, valued 0 and 1.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum ColorCorrectionMode
	{
		Simple,
		Advanced
	}
}
