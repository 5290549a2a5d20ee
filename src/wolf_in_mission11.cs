/*
 * Drives a wolf that walks toward target once the player is within MaxDistToStart, stops to idle
 * within 5 units of it or on touching a stop_run object, and plays its death clip when the player
 * hits it. Player contact also sets Hit_check.Got_hit, which mission1_completion reads when
 * grading. The static count is shared by all instances and reset by each one on enable.
 */
using UnityEngine;

public class wolf_in_mission11 : MonoBehaviour
{

    Animation anim;
    public float Dist;
    public float MaxDistToStart;
    Transform Player, Wolf;
    public GameObject target;
    bool endpoint, wolf_death, once,run,once2;
    Vector3 temp;
    Vector3 pos;
    public static int count;
    Quaternion rot;
    void Awake()
    {
        pos = transform.localPosition;
        rot = transform.localRotation;
    }
        // Use this for initialization
        void Start()
    {
        count = 0;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        Wolf = gameObject.transform;
        anim = gameObject.GetComponent<Animation>();
    }

    void OnEnable()
    {
        once = false;
        once2 = false;
        run = false;
        wolf_death = false;
        endpoint = false;
        count = 0;
        // The pose saved in Awake is restored on every enable, so each run starts from the same
        // spot.
        transform.localPosition = pos;
        transform.localRotation = rot;
    }

    void OnDisable()
    {
        
    }

    void Update()
    {
        Dist = Vector3.Distance(Player.position, Wolf.position);
        float distToTarget = Vector3.Distance(Wolf.position, target.transform.position);
        // run latches on, so after the first approach the wolf keeps moving whatever the player's
        // distance.
        if (Dist < MaxDistToStart||run)
        {
            run = true;
            if (!endpoint)
            {
                if (!once2)
                {
                    count++;
                    once2 = true;
                }


                CancelInvoke("anim1");
                CancelInvoke("anim2");
                if (!wolf_death)
                {
                    // Walks 0.2 units each frame until within 5 units of target; at 4.8 units it
                    // stands idle.
                    if (distToTarget > 5)
                    {
                        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 0.2f);
                        transform.LookAt(target.transform);
                        if (!anim.IsPlaying("walk"))
                        {
                            anim.Play("walk");
                        }
                    }
                    else
                    {
                        if (!anim.IsPlaying("idle"))
                        {
                            anim.Play("idle");
                        }
                    }
                }
                else
                {
                    if (!once)
                    {
                        anim.Play("death");
                        // count rises again on death, so a wolf that starts and is then hit adds 2
                        // in total.
                        count++;
                        once = true;
                    }

                }
            }
            else
            {
                if (!anim.IsPlaying("idle"))
                {
                    anim.Play("idle");
                }
            }
        }
    }

    /// <summary>
    /// anim1 and anim2 schedule each other after each clip's length to loop idle and eating.
    /// </summary>
    void anim1()
    {
        anim.Play("idle");
        Invoke("anim2", anim["idle"].length);
    }
    void anim2()
    {
        anim.Play("eating");
        Invoke("anim1", anim["eating"].length);
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.transform.tag == "stop_run")
        {
            endpoint = true;
        }
        else if (other.transform.tag == "Player")
        {
            wolf_death = true;
            // Static flag shared with the mission scripts, which show it and use it when grading.
            Hit_check.Got_hit = true;
        }
    }
}
