using UnityEngine;

/// <summary>
/// Canvas_handler sets fuel_consume as missions start and end.
/// </summary>
public class fuel : MonoBehaviour
{
    public static bool fuel_consume;
}
