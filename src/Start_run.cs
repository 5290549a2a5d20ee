using UnityEngine;

/// <summary>
/// The start line of the follow mission. mission3_conditions measures nothing until the player's
/// collider has crossed it.
/// </summary>
public class Start_run : MonoBehaviour
{
    public static bool Start_calculate_dist;

    void OnEnable()
    {
        Start_calculate_dist = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player_Collider")
        {
            Start_calculate_dist = true;
        }
    }
}
