// Small replacements for two standard-asset scripts: LookatTarget faces its target each frame;
// TonemappingColorGrading is an image effect with nothing to render here, a behaviour to enable.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    public class LookatTarget : MonoBehaviour
    {
        Transform target;

        public void SetTarget(Transform newTransform) => target = newTransform;

        void Update()
        {
            if (target)
            {
                transform.LookAt(target);
            }
        }
    }
}

namespace UnityStandardAssets.CinematicEffects
{
    public class TonemappingColorGrading : MonoBehaviour
    {
    }
}
