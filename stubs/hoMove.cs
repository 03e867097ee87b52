// Stand-in for hoMove, a third-party waypoint-path mover that no registry serves: while enabled, it
// moves its object toward each of its waypoints in turn at its speed, and stops at the last.
using UnityEngine;

public class hoMove : MonoBehaviour
{
    public Transform[] waypoints;
    public float speed = 5f;
    int next;

    void Update()
    {
        if (next >= waypoints.Length)
        {
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
        if ((transform.position - waypoints[next].position).magnitude < 0.001f)
        {
            next++;
        }
    }
}
