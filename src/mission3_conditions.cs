/*
 * While Start_run.Start_calculate_dist is set, measures the distance between the player and this
 * object each frame, shows it along with the largest so far, and fails the mission once when it
 * passes maxDistance.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission3_conditions : MonoBehaviour
{
    GameObject Canvas_Handler;
    public float distance;
    public float maxDistance;
    Transform opponent, player;

    // Use this for initialization
    void Start()
    {

        player = GameObject.FindGameObjectWithTag("Player").transform;
        Canvas_Handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
        opponent = gameObject.transform;
    }

    bool once;
    public GameObject Text;
    public GameObject max_dist;
    /// <summary>
    /// Static so mission1_completion can grade EndPoint_M3 from the largest gap; reset to 0 on each
    /// enable.
    /// </summary>
    public static float max_dist_covered;

    void OnEnable()
    {
        max_dist_covered = 0;
        once = false;
        Text.SetActive(true);
        max_dist.SetActive(true);
        Text.GetComponent<Text>().text = " ";
        max_dist.GetComponent<Text>().text = " ";
    }

    // Update is called once per frame
    void Update()
    {
        if (Start_run.Start_calculate_dist)
        {
            // ToString("0") rounds to whole units, so 12.6 shows as 13.
            distance = Vector3.Distance(player.position, opponent.position);
            Text.GetComponent<Text>().text = "Distance: " + distance.ToString("0");
            // The max text is only rewritten when a new maximum appears.
            if (max_dist_covered<distance)
            {
                max_dist_covered = distance;
                max_dist.GetComponent<Text>().text = "Max Distance: "+max_dist_covered.ToString("0");
            }
            if (distance > maxDistance)
            {
                // once keeps the failure to one call while the gap stays above maxDistance.
                if (!once)
                {
                    Collision_detection.Mission_Continue = false;
                    Canvas_Handler.GetComponent<Canvas_handler>().Mission_Failed_Fn();
                    once = true;
                }
            }
        }
        
        
    }

    void OnDisable()
    {
        max_dist.SetActive(false);
        Text.SetActive(false);
    }
}
