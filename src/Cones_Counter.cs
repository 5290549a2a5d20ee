/*
 * Counts player passes through trigger planes, hiding this plane and showing the next, while
 * tracking a LookAtTarget-tagged object to aim an arrow.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class Cones_Counter : MonoBehaviour
{
    /// <summary>
    /// Static, so one total is shared by every plane.
    /// </summary>
    public static int Cones_Count;
    public GameObject Plane;
    public GameObject next_plane;
    private GameObject arrow;
    private GameObject target;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Re-found each frame, so target follows whichever tagged object currently exists.
        target = GameObject.FindGameObjectWithTag("LookAtTarget");
    }

    void Get_tag()
    {
        arrow = GameObject.Find("Arrow");
    }

      void OnEnable()
     {

     }
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player_Collider")
        {
            Cones_Count += 1;
            Plane.SetActive(false);
            next_plane.SetActive(true);
        }
    }

void Change_Target()
    {
        print(target.transform.name);
        // Needs Get_tag called first to set arrow, and one Update beforehand to set target.
        arrow.GetComponent<LookatTarget>().SetTarget(target.transform);
    }
}
