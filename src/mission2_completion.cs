/*
 * Runs a chase in which the player drains enemy_health by staying inside this object's trigger,
 * while whole seconds are counted from enable. An emptied bar leads to Mission_complete, which
 * stops the count, shows mission2_UI, hides the environment and grades by the seconds taken. If
 * this object's SAICSmartAICar reaches a set waypoint first, the mission fails instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission2_completion : MonoBehaviour
{
    public GameObject enemy_health;
    public GameObject water;
    void Awake()
    {
        canvas_handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
    }
    // Use this for initialization
    void Start()
    {

    }
    GameObject canvas_handler;
    public GameObject Canvas_handler;
    int time_check;
    public GameObject mission2_UI;
    public GameObject mission2_envoriment;

    /// <summary>
    /// Restarts the counter, refills the bar and re-enables the collider so each run starts fresh.
    /// </summary>
    void OnEnable()
    {
        time_check = 0;
        enemy_health.SetActive(true);
        enemy_health.GetComponent<Image>().fillAmount = 1;
        GetComponent<BoxCollider>().enabled = true;
        once = false;
        once2 = false;
        enemy_health.SetActive(true);
        InvokeRepeating("Timer_Start", 1f, 1f);
    }

    void Timer_Start()
    {
        time_check++;
    }

    void OnDisable()
    {

        enemy_health.SetActive(false);
    }

    bool once,once2;
    void Update()
    {
        
        // The failing waypoint depends on the object's name: 10 for the object named 2 and 9 for
        // the one named 16. The first reports through canvas_handler found by tag, the second
        // through the inspector-assigned Canvas_handler.
        if (transform.name == "2")
        {
            if (GetComponent<SAICSmartAICar>().currentWaypoint == 10)
            {
                if (!once)
                {
                    canvas_handler.GetComponent<Canvas_handler>().Mission_Failed_Fn();
                    GetComponent<BoxCollider>().enabled = false;
                    mission2_envoriment.SetActive(false);
                    CancelInvoke("Timer_Start");
                    once = true;
                }

            }
        }
        else if (transform.name == "16")
        {
            if (GetComponent<SAICSmartAICar>().currentWaypoint == 9 )
            {
                if (!once)
                {

                    Canvas_handler.GetComponent<Canvas_handler>().Mission_Failed_Fn();
                    GetComponent<BoxCollider>().enabled = false;
                    mission2_envoriment.SetActive(false);
                    CancelInvoke("Timer_Start");
                    once = true;

                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject.tag == "Player_Collider")
        {
            // Each physics step in contact removes 0.0025, so a full bar of 1 empties after 400
            // steps.
            if (enemy_health.GetComponent<Image>().fillAmount > 0)
            {
                enemy_health.GetComponent<Image>().fillAmount -= 0.0025f;
            }
            else
            {
                // Every further step in contact schedules another Mission_complete; once2 there
                // keeps the stars to a single award.
                Invoke("Mission_complete", 2f);
            }

        }
    }

    void Mission_complete()
    {
        CancelInvoke("Timer_Start");
        mission2_UI.SetActive(true);
        mission2_envoriment.SetActive(false);
        if (!once2)
        {
            Assign_Stars();
            once2 = true;
        }
        Collision_detection.Mission_Continue = false;

    }

    /// <summary>
    /// Under 30 seconds gives 2 stars, 30 to 39 gives 1 and 40 or more gives 0, so 35 seconds gives
    /// 1.
    /// </summary>
    void Assign_Stars()
    {
        if(time_check <30)
        {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
        }
        else if(time_check <40)
        {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
        }
        else
        {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
        }
        
    }

}
