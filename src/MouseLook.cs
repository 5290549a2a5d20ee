/*
 * Rotates this object from mouse movement each frame in one of three modes set by axes: yaw and
 * pitch together, yaw only through Transform.Rotate, or pitch only.
 */
using UnityEngine;


/// <summary>
/// MouseLook rotates the transform based on the mouse delta.
/// Minimum and Maximum values can be used to constrain the possible rotation
/// </summary>
[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{

    public enum RotationAxes
    {
        MouseXAndY = 0,
        MouseX = 1,
        MouseY = 2
    }

    public RotationAxes axes = RotationAxes.MouseXAndY;
    /// <summary>
    /// Pitch in degrees is kept here and clamped across frames, because reading localEulerAngles.x
    /// back would give 0 to 360 rather than a signed angle.
    /// </summary>
    private float rotationY;
    public float sensitivityX = 15F;
    public float sensitivityY = 15F;
    public float minimumX = -360F;
    public float maximumX = 360F;
    public float minimumY = -60F;
    public float maximumY = 60F;

    void Update()
    {
        if (axes == RotationAxes.MouseXAndY)
        {
            // DeltaAngle turns the stored 0 to 360 yaw into a signed angle, so 350 becomes -10 and
            // the clamp below works on both sides of zero.
            float rotationX = Mathf.DeltaAngle(0f, transform.localEulerAngles.y) + Input.GetAxis("Mouse X") * sensitivityX;
            rotationX = Mathf.Clamp(rotationX, -10, 10);
            rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
            rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
            // Pitch is negated because a positive X rotation tilts down in Unity, so moving the
            // mouse up looks up.
            transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
        }
        else if (axes == RotationAxes.MouseX)
        {
            transform.Rotate(0, Input.GetAxis("Mouse X") * sensitivityX, 0);
        }
        else
        {
            // Only a vertical delta beyond 1.5 in either direction changes pitch; smaller
            // movements are ignored.
            if (Input.GetAxis("Mouse Y") > 1.5f || Input.GetAxis("Mouse Y") < -1.5f)
            {
                rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
                rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
                transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
            }

        }
    }

    void Start()
    {
        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;
    }
}
