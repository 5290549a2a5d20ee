// Small replacement for the vehicle physics asset's input component (EVP.VehicleStandardInput): only
// the members that src/ calls. The car is not driven here; the host moves it.
using UnityEngine;

namespace EVP
{
    public class VehicleStandardInput : MonoBehaviour
    {
        /// <summary>True when the on-screen wheel steers, false for the buttons.</summary>
        public static bool SteeringWheel_Control;

        /// <summary>1 holds the car, 0 lets it drive.</summary>
        public int reverseInput;

        /// <summary>Sets the car upright on its current heading.</summary>
        public void Reset_Car() => transform.rotation = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
    }
}
