using UnityEngine;
using EVP;

/// <summary>
/// Sits on each mission's start marker, named M1..M20 after its flag. When the player enters it and
/// no mission runs, it sets that flag, holds the car and opens the mission's briefing.
/// </summary>
public class Collision_detection : MonoBehaviour
{
    public static bool M1, M2, M3, M4, M5, M6, M7, M8, M9, M10, M11, M12, M13, M14, M15, M16, M17, M18, M19, M20;
    /// <summary>
    /// True from Go until the mission ends, so no marker starts another mission meanwhile.
    /// </summary>
    public static bool Mission_Continue;
    GameObject canvas_handler;
    GameObject Player;

    void Awake()
    {
        canvas_handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
        Player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player_Collider" && !Mission_Continue)
        {
            // The marker's name is the name of its flag.
            GetType().GetField(transform.name).SetValue(null, true);
            Player.GetComponent<Rigidbody>().drag = 15;
            Player.GetComponent<VehicleStandardInput>().reverseInput = 1;
            Canvas_handler canvas = canvas_handler.GetComponent<Canvas_handler>();
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().PlayOneShot(canvas.Massign_audio, 1f);
            Canvas_handler.can_quit = false;
            canvas.mission_assign_obj.SetActive(false);
            canvas.Mission_window_Open();
        }
    }
}
