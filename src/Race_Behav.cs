/*
 * Counts whole seconds while enabled and shows them on Timer_text, and reports mission failure
 * once if the splineMove on this object reaches point 14 while the mission is still running.
 */
using UnityEngine;
using UnityEngine.UI;
public class Race_Behav : MonoBehaviour
{
    bool once;
    public GameObject mission_envoriment;
    public GameObject canvas_handler;
    public GameObject Timer_text;
    /// <summary>
    /// Static so mission1_completion can read the elapsed seconds when grading EndPoint_M7.
    /// </summary>
    public static int time_check2;
    // Use this for initialization
    void Start()
    {
        canvas_handler = GameObject.FindGameObjectWithTag("Canvas_Handler");
    }

    void OnEnable()
    {
        Timer_text.SetActive(true);
        once = false;
        Timer_text.GetComponent<Text>().text = " ";
        time_check2 = 0;
        // The first tick comes one second after enabling, so the text shows 1 at that point.
        InvokeRepeating("Timer_Start", 1f, 1f);
    }

    void OnDisable()
    {
        Timer_text.SetActive(false);
        CancelInvoke("Timer_Start");
    }
    void Timer_Start()
    {
        time_check2++;
        Timer_text.GetComponent<Text>().text = time_check2.ToString();
    }
    // Update is called once per frame
    void Update()
    {
        if (GetComponent<SWS.splineMove>().currentPoint == 14)
        {
            // currentPoint stays 14 for many frames, so once limits the failure to one call per
            // enable.
            if (!once && Collision_detection.Mission_Continue)
            {

                canvas_handler.GetComponent<Canvas_handler>().Mission_Failed_Fn();
                mission_envoriment.SetActive(false);
                CancelInvoke("Timer_Start");
                once = true;
            }

        }

    }
}
