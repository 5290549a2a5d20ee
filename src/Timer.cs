using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on a mission's countdown Text, tagged Timer. Each enable starts again from the CountDown the
/// scene set and counts down once a second. At 0 a running mission fails.
/// </summary>
public class Timer : MonoBehaviour
{
    /// <summary>
    /// Seconds left. mission1_completion and mission9_completion read it for the stars.
    /// </summary>
    public int CountDown;
    int start_value;

    void Awake()
    {
        start_value = CountDown;
    }

    void OnEnable()
    {
        CountDown = start_value;
        GetComponent<Text>().text = CountDown.ToString();
        InvokeRepeating("Count", 1f, 1f);
    }

    void Count()
    {
        CountDown--;
        GetComponent<Text>().text = CountDown.ToString();
        if (CountDown <= 0)
        {
            CancelInvoke("Count");
            if (Collision_detection.Mission_Continue)
            {
                GameObject.FindGameObjectWithTag("Canvas_Handler").GetComponent<Canvas_handler>().Mission_Failed_Fn();
            }
        }
    }

    void OnDisable()
    {
        CancelInvoke("Count");
    }
}
