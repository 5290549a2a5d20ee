/*
 * Flag values where BackgroundAndForeground, 3, is Background 1 combined with Foreground 2.
 */
using System;
using UnityEngine;

namespace UnitySampleAssets.ImageEffects
{
	[Flags]
	public enum BokehDestination
	{
		Background = 1,
		Foreground = 2,
		BackgroundAndForeground = 3
	}
}
