/*
 * Waits for five wolves to start running, then after one second passes the mission, grades it from
 * the remaining timer and wolf kills, shows Mission_UI, and hides the environment three seconds
 * later. It also shows whether any wolf was hit while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class mission9_completion : MonoBehaviour
{
    public GameObject Mission_UI;
    public GameObject mission_envoriment;
    bool once;
    GameObject canvas_handler;
    GameObject timer;
    public GameObject[] Wolf;
    public GameObject hit_check;
    // Use this for initialization
    void Start()
    {
        once = false;
        canvas_handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
    }

    // Update is called once per frame

    void Update()
    {
        // wolf_got_hit is a bool, so the label reads True or False.
        hit_check.GetComponent<Text>().text = "Wolf Hit: " + wolf_animations.wolf_got_hit.ToString();

        // Each wolf adds one to count when it first starts running, so 5 means five have started.
        if (wolf_animations.count==5)
        {
            if (!once)
            {
                // once stops the pass from being scheduled again while count stays at 5.
                Invoke("mission_pass", 1f);
                once = true;
            }
            
        }
    }


    void mission_pass()
    {
        // Sets the shared pass flag kept in mission1_completion.
        mission1_completion.Mission_Pass = true;
        Collision_detection.Mission_Continue = false;
        assign_star();
        Invoke("envoriment_off", 3f);
        Mission_UI.SetActive(true);
    }
    
    void assign_star()
    {
        // 2 stars needs 15 or more left and no kills. 1 star needs 10 or more and at most one
        // kill. Otherwise any CountDown of 1 or more gives 0.
        if (timer.GetComponent<Timer>().CountDown >= 15 && wolf_animations.killed == 0)
        {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
        }
        else if (timer.GetComponent<Timer>().CountDown >= 10 && wolf_animations.killed <= 1)
        {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
        }
        else if (timer.GetComponent<Timer>().CountDown >= 1)
        {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
        }
    }
    
    void OnEnable()
    {
        // Indexes 0 to 4 are used directly, so Wolf needs at least five entries.
        Wolf[0].SetActive(true);
        Wolf[1].SetActive(true);
        Wolf[2].SetActive(true);
        Wolf[3].SetActive(true);
        Wolf[4].SetActive(true);
        hit_check.SetActive(true);
        // assign_star reads CountDown from this object, so a Timer-tagged object must be active on
        // enable.
        timer = GameObject.FindGameObjectWithTag("Timer");
        once = false;
    }

    void envoriment_off()
    {
        mission_envoriment.SetActive(false);
    }

    void OnDisable()
    {
        hit_check.SetActive(false);
    }
}
