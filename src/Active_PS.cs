using UnityEngine;

public class Active_PS : MonoBehaviour
{
    // Start is called before the first frame update
    private ParticleSystem PS;
    void Start()
    {
        PS = gameObject.GetComponent<ParticleSystem>();
        // Advances the effect two seconds so it is already running on its first frame. Simulate
        // leaves it paused, so it is played on from there.
        PS.Simulate(2f);
        PS.Play();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
