/*
 * Empty property attribute that marks fields and holds no data of its own.
 */
using UnityEngine;

public class ReadOnlyInInspectorAttribute : PropertyAttribute
{
	public ReadOnlyInInspectorAttribute()
	{
	}
}
