using UnityEngine;

/// <summary>
/// Sits on the water. Falling in fails the mission, and respawning_position puts the car back at
/// the respawn point.
/// </summary>
public class Respawn_Player : MonoBehaviour
{
    /// <summary>
    /// Static so Canvas_handler.Play_again can tell whether the car needs putting back.
    /// </summary>
    public static bool car_fell_intoWater;
    public GameObject respawn_point;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player_Collider")
        {
            car_fell_intoWater = true;
            GameObject.FindGameObjectWithTag("Canvas_Handler").GetComponent<Canvas_handler>().Mission_Failed_Fn();
        }
    }

    public void respawning_position()
    {
        GameObject Player = GameObject.FindGameObjectWithTag("Player");
        Player.transform.position = respawn_point.transform.position;
        Player.transform.rotation = respawn_point.transform.rotation;
        car_fell_intoWater = false;
    }
}
