/*
 * Two ways to blend bloom with the screen, Screen or Add.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum BloomScreenBlendMode
	{
		Screen,
		Add
	}
}
