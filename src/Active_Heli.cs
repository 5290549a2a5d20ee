/*
 * Runs a timed helicopter wave: on enable it resets a seconds counter, starts a one-second
 * repeating tick and activates the first of four helicopters, releasing the rest at ten-second
 * intervals through chained Invoke calls. Other code raises the shared static destroy count, which
 * is shown every frame. mission_complete stops the clock, sets mission flags in other scripts and
 * turns elapsed seconds into a star rating.
 */
using UnityEngine;
using UnityEngine.UI;

public class Active_Heli : MonoBehaviour
{
    // Start is called before the first frame update
    //variables to activate the enemy helis and track the mission time
    public GameObject[] Heli;
    /// <summary>
    /// Static so other scripts can raise it without holding a reference; Start resets it to zero.
    /// </summary>
    public static int heli_destroyed;
    public GameObject Mission_Ui;
    public GameObject mission_Envoriment;
    public GameObject heli_Counter;
    
    private int time_count;
    public GameObject timer_count;
    public GameObject canvas_handler;
    private void Awake()
    {
        canvas_handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
        
    }

    /// <summary>
    /// Reads Heli indices 0 to 3, so the array needs at least four entries.
    /// </summary>
    void Start()
    {
        
        Heli[0].SetActive(true);
        Heli[1].SetActive(false);
        Heli[2].SetActive(false);
        Heli[3].SetActive(false);
        Heli[0].GetComponent<SWS.splineMove>().enabled = true;
        Invoke("Heli2", 10f);
        heli_destroyed = 0;


    }
    private void Update()
    {
        heli_Counter.GetComponent<Text>().text = "Heli Destroyed: " + heli_destroyed.ToString();
        
    }
    public void mission_complete() {
        CancelInvoke("Timer_Start");
        Collision_detection.Mission_Continue = false;
        mission1_completion.Mission_Pass = true;
        Mission_Ui.SetActive(true);
        Assign_star();
        
        mission_Envoriment.SetActive(false);
       
    }
    private void Assign_star() { 
        // Elapsed seconds set the stars: 89 gives 2, 95 gives 1, and 120 or more gives 0.
        if(time_count < 90) {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(2);
        } else if (time_count < 120) {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(1);
        } else {
            canvas_handler.GetComponent<Canvas_handler>().Mission_Complete_stars(0);
        }
        
    }
    private void OnEnable()
    {
        time_count = 0;
        timer_count.SetActive(true);
        heli_Counter.SetActive(true);
        InvokeRepeating("Timer_Start", 1f, 1f);
        Start();
    }
    private void Timer_Start() {
        time_count += 1;
        timer_count.GetComponent<Text>().text = "Time: " + time_count.ToString();
    }
    private void OnDisable()
    {

        CancelInvoke("Timer_Start");
        timer_count.GetComponent<Text>().text = " ";
        heli_Counter.SetActive(false);
    }
    /// <summary>
    /// Each step schedules the next ten seconds later, so the fourth helicopter starts on its path
    /// about 30 seconds after Start.
    /// </summary>
    void Heli2()
    {
        Heli[1].SetActive(true);
        Heli[1].GetComponent<SWS.splineMove>().enabled = true;
        Invoke("Heli3", 10f);
    }
    void Heli3()
    {
        Heli[2].SetActive(true);
        Heli[2].GetComponent<SWS.splineMove>().enabled = true;
        Invoke("Heli4", 10f);
    }
    void Heli4()
    {
        Heli[3].SetActive(true);
        Heli[3].GetComponent<SWS.splineMove>().enabled = true;
    }
}
