/*
 * While an arrow key is held, orbits this object around the pivot about the z axis at speed
 * degrees per second. Left turns one way and right turns the other.
 */
using UnityEngine;

public class MovingAround : MonoBehaviour
{
    public Transform pivot;
    public float speed;
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.RotateAround(pivot.position, Vector3.forward, speed * Time.deltaTime);

        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.RotateAround(pivot.position, Vector3.forward, -speed * Time.deltaTime);
        }
    }
}
