/*
 * Three HDR bloom choices, with Auto as 0, then On and Off.
 */
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto,
		On,
		Off
	}
}
