// Small replacements for the waypoint mover asset (SWS.splineMove) and the AI car asset
// (SAICSmartAICar): while enabled, each moves its object from its first waypoint along the others at
// its speed, and counts the last waypoint reached.
using UnityEngine;

public abstract class WaypointMover : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 10;
    protected int reached;

    void OnEnable()
    {
        reached = 0;
        transform.position = waypoints[0].position;
    }

    void Update()
    {
        if (reached + 1 < waypoints.Length)
        {
            Vector3 next = waypoints[reached + 1].position;
            transform.position = Vector3.MoveTowards(transform.position, next, speed * Time.deltaTime);
            if (Vector3.Distance(transform.position, next) == 0)
            {
                reached++;
            }
        }
    }
}

public class SAICSmartAICar : WaypointMover
{
    public int currentWaypoint => reached;
}

namespace SWS
{
    public class splineMove : WaypointMover
    {
        public int currentPoint => reached;
    }
}
