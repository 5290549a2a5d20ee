/*
 * Lists the two light shaft shadow map modes, Dynamic and Static.
 */
using UnityEngine;


public enum LightShaftsShadowmapMode
{
    Dynamic, Static
}
