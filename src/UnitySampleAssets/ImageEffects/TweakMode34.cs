/*
 * Two modes, with Basic at 0 and Complex at 1.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum TweakMode34
	{
		Basic,
		Complex
	}
}
