/*
 * Drives one wolf: it alternates idle and eating clips until the player comes within 15 units,
 * then runs toward target until it hits a stop_run object, or dies if the player hits it first.
 * The static count, killed and wolf_got_hit are shared by all wolves and read by
 * mission9_completion, and each wolf resets them on enable.
 */
using UnityEngine;

public class wolf_animations : MonoBehaviour
{

    Animation anim;
    public float Dist;
    Transform Player, Wolf;
    public GameObject target;
    public GameObject minimap_obj;
    bool endpoint, wolf_death, once,run,once2;
    Vector3 pos;
    Quaternion rot;
    public static bool wolf_got_hit = false;
    public static int count;
    public static int killed;
    void Awake()
    {
        // The starting pose is saved once here and restored in OnDisable, so a re-enabled wolf
        // starts from the same spot.
        pos = transform.localPosition;
        rot = transform.localRotation;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        Wolf = gameObject.transform;
        anim = gameObject.GetComponent<Animation>();
    }
    // Use this for initialization
    void Start()
    {
        count = 0;
        killed = 0;
    }

    void OnEnable()
    {
        anim1();
        once = false;
        once2 = false;
        run = false;
        wolf_death = false;
        endpoint = false;
        count = 0;
        killed = 0;
        minimap_obj.SetActive(true);
        wolf_got_hit = false;
    }

    void OnDisable()
    {
        transform.localPosition = pos;
        transform.localRotation = rot;
    }

    void Update()
    {
        Dist = Vector3.Distance(Player.position, Wolf.position);
        // run latches on, so the wolf keeps running even if the player later falls behind.
        if (Dist < 15 || run)
        {
            run = true;
            if (!endpoint)
            {
                if (!once2)
                {
                    count++;
                    once2 = true;
                }


                // Cancels the pending idle and eating calls every frame while running, so the loop
                // cannot restart a clip.
                CancelInvoke("anim1");
                CancelInvoke("anim2");
                if (!wolf_death)
                {

                    // Moves 0.5 units each frame, not scaled by frame time.
                    transform.position = Vector3.MoveTowards(transform.position, target.transform.position, 0.5f);
                    transform.LookAt(target.transform);
                    if (!anim.IsPlaying("run"))
                    {
                        anim.Play("run");
                    }
                }
                else
                {
                    // once makes the death count only once and schedules off for when the death
                    // clip ends.
                    if (!once)
                    {
                        anim.Play("death");
                        minimap_obj.SetActive(false);
                        killed++;
                        Invoke("off", anim["death"].length);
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
                minimap_obj.SetActive(false);
            }
        }

    }

    void off()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// anim1 and anim2 schedule each other after each clip's length, looping idle and eating until
    /// Update cancels them.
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
        // A stop_run hit sets endpoint, after which Update only idles and handles no death.
        if (other.transform.tag == "stop_run")
        {
            endpoint = true;
        }
        else if(other.transform.tag=="Player")
        {
            wolf_death = true;
            wolf_got_hit = true;
        }
    }
}
