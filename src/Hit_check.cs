using UnityEngine;

/// <summary>
/// Sits on a car or hurdle of a mission. Got_hit is shared: enabling any of them clears it, and the
/// player's collider touching one sets it.
/// </summary>
public class Hit_check : MonoBehaviour
{
    public static bool Got_hit;

    void OnEnable()
    {
        Got_hit = false;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player_Collider")
        {
            Got_hit = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player_Collider")
        {
            Got_hit = true;
        }
    }
}
