/*
 * Acts as a mission end point: when the player's collider enters this trigger, it marks the
 * mission passed, grades it with zero to two stars, shows Mission_UI and stops the mission, then
 * activates missions three seconds later. The star rules are chosen by this object's name and read
 * static values kept by other mission scripts, such as Timer.CountDown, Race_Behav.time_check2 and
 * mission3_conditions.max_dist_covered. While enabled, Update keeps a hit or coin counter text
 * current for whichever of the M6, M17, M18, M10 and M11 flags is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission1_completion : MonoBehaviour
{
    public GameObject Mission_UI;
    public GameObject mission_envoriment;
    public GameObject missions;
    public GameObject Cones_got_hit;
    /// <summary>
    /// Static so other scripts can read it; Start resets it once, and mission9_completion also sets
    /// it when its mission passes.
    /// </summary>
    public static bool Mission_Pass;
    /// <summary>
    /// Awake runs before OnEnable and Start, so canvas_handler is set before any grading can
    /// happen.
    /// </summary>
    void Awake()
    {
        canvas_handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
    }
    // Use this for initialization
    void Start()
    {
        Mission_UI.SetActive(false);
        Mission_Pass = false;
    }
    GameObject canvas_handler;
    GameObject timer;
    void OnEnable()
    {
        GetComponent<BoxCollider>().enabled = true;
        // Looked up again on each enable; Assign_Stars reads CountDown from it for EndPoint_M1 and
        // EndPoint_M10, so a Timer-tagged object must be active at this point.
        timer = GameObject.FindGameObjectWithTag("Timer");

        if (Collision_detection.M6 || Collision_detection.M17 || Collision_detection.M18 || Collision_detection.M10 || Collision_detection.M11)
        {
            Cones_got_hit.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {        
        // Flags are tested in a fixed order and the first one set picks the label; M18 shows
        // collected coins and the rest show Hit_check.Got_hit.
        if (Collision_detection.M6)
        {
            Cones_got_hit.GetComponent<Text>().text = "Cones Hit: " + Hit_check.Got_hit.ToString();
        }
        else if (Collision_detection.M17)
        {
            Cones_got_hit.GetComponent<Text>().text = "Hurdles Hit: " + Hit_check.Got_hit.ToString();
        }
        else if (Collision_detection.M18)
        {
            Cones_got_hit.GetComponent<Text>().text = "Coins: " + Coins_reward.Coins_collected.ToString();
        }
        else if (Collision_detection.M10)
        {
            Cones_got_hit.GetComponent<Text>().text = "Cars Hit: " + Hit_check.Got_hit.ToString();
        }
        else if (Collision_detection.M11)
        {
            Cones_got_hit.GetComponent<Text>().text = "Hurldes Hit: " + Hit_check.Got_hit.ToString();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag== "Player_Collider")
        {
            Mission_Pass = true;            
            Assign_Stars();
            // Disabling the collider stops a second entry from grading again.
            GetComponent<BoxCollider>().enabled = false;
            Mission_UI.SetActive(true);            
            Collision_detection.Mission_Continue = false;
            // envoriment_off runs three seconds later and activates the missions object.
            Invoke("envoriment_off",3f);
        }
    }

    void envoriment_off()
    {
        missions.SetActive(true);
    }

    void OnDisable()
    {
        if (Collision_detection.M6 || Collision_detection.M18 || Collision_detection.M17 || Collision_detection.M10 || Collision_detection.M11)
        {
            Cones_got_hit.SetActive(false);
        }  

    }

    /// <summary>
    /// Picks a rule set by this object's name and calls Mission_Complete_stars with 2, 1 or 0; a
    /// name that matches none of the branches awards nothing.
    /// </summary>
    void Assign_Stars()
    {
        if (transform.name == "EndPoint_M1")
        {
            // More remaining CountDown is better: 15 or more gives 2, 10 up to below 15 gives 1,
            // and 1 up to below 10 gives 0, so 12 gives 1 star and anything below 1 makes no call.
            if (timer.GetComponent<Timer>().CountDown >= 15)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
            }
            else if (timer.GetComponent<Timer>().CountDown >= 10)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
            }
            else if (timer.GetComponent<Timer>().CountDown >= 1)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
            }
        }
        else if (transform.name == "EndPoint_M3")
        {
            // A lower maximum separation is better: 65 gives 2 stars, 80 gives 1 and 95 gives 0.
            if (mission3_conditions.max_dist_covered <= 70f)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
            }
            else if (mission3_conditions.max_dist_covered <= 90f)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
            }
            else if (mission3_conditions.max_dist_covered > 90f)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
            }
        }
        else if (transform.name == "EndPoint_M4")
        {
            // Two stars need at least 9 cones and no cone hit; 10 cones with a hit falls through
            // to 1 star, and fewer than 5 cones gives 0.
            if (Cones_Counter.Cones_Count >= 9 && !reset_position.cones_got_hit)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
            }
            else if (Cones_Counter.Cones_Count >= 5)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);                
            }
            else 
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);                
            }

        }
        else if (transform.name == "EndPoint_M7")
        {
            // Under 40 seconds with no hit gives 2 stars. Any other time under 50 seconds gives 1.
            // Anything else gives 0.
            if (!Hit_check.Got_hit && Race_Behav.time_check2 <40)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
            }
            else if (Race_Behav.time_check2 <50)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
            }
            else
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
            }
        }
        else if (transform.name == "EndPoint_M10")
        {
            // Only a CountDown above 10 earns stars, 2 without a hit and 1 with one; 10 or less
            // gives 0 either way.
            if (!Hit_check.Got_hit && timer.GetComponent<Timer>().CountDown >10)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
            }
            else if (Hit_check.Got_hit && timer.GetComponent<Timer>().CountDown > 10)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
            }
            else
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
            }
        }
        else if(transform.name == "EndPoint_M18")
        {
            // Above 13 coins gives 2, above 10 up to 13 gives 1, and 10 or less gives 0.
            if (Coins_reward.Coins_collected > 13)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
            }
            else if(Coins_reward.Coins_collected >10)
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
            }
            else
            {
                canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
            }
        }
        // Hides the counter text as soon as grading ends, using the same check OnDisable makes.
        if (Collision_detection.M6 || Collision_detection.M18 || Collision_detection.M17 || Collision_detection.M10 || Collision_detection.M11)
        {
            Cones_got_hit.SetActive(false);
        }

    }
}
