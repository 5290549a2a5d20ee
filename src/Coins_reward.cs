using UnityEngine;

/// <summary>
/// Sits on each coin. Enabling a coin restarts the shared count, and the player's collider entering
/// one adds 1 and hides it.
/// </summary>
public class Coins_reward : MonoBehaviour
{
    public static int Coins_collected;

    void OnEnable()
    {
        Coins_collected = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player_Collider")
        {
            Coins_collected++;
            gameObject.SetActive(false);
        }
    }
}
