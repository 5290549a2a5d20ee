using UnityEngine;

public static partial class Scenes
{
    /// <summary>Each mission's objects, in its environment (Envoriments[n-1] for flag Mn).</summary>
    static void Missions(Canvas_handler handler)
    {
    }
}
