/*
 * Seven antialiasing choices numbered 0 to 6, with FXAA2 first.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum AAMode
	{
		FXAA2 = 0,
		FXAA3Console,
		FXAA1PresetA,
		FXAA1PresetB,
		NFAA,
		SSAA,
		DLAA
	}
}
