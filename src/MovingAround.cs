using UnityEngine;

/// <summary>
/// Circles the pivot on the Z axis while an arrow key is held.
/// </summary>
public class MovingAround : MonoBehaviour
{
    public Transform pivot;
    public float speed;
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            Vector3 stock = pivot.position;
            // Rotation is in degrees per second, scaled by frame time; left is positive
            // (counter-clockwise).
            transform.RotateAround(stock, Vector3.forward, speed * Time.deltaTime);

        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            Vector3 stock = pivot.position;
            transform.RotateAround(stock, Vector3.forward, -speed * Time.deltaTime);
        }
    }
}
