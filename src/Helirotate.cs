/*
 * Orbits this object around the target's position about the world up axis at 1000 degrees per
 * second.
 */
using UnityEngine;

public class Helirotate : MonoBehaviour {
    public Transform target; 
    private int speed = 1000;

    void Update()
    {
        transform.RotateAround(target.transform.position , Vector3.up, speed * Time.deltaTime);
    }
}
