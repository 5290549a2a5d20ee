// Small replacement for the on-screen steering wheel control: only what src/ calls.
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
    internal Vector3 centre;

    /// <summary>Takes the wheel's current place as its centre.</summary>
    public void Start() => centre = transform.position;
}
