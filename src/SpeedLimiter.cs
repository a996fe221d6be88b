/*
 * Each frame, a Rigidbody2D moving faster than maxSpeed is slowed to exactly maxSpeed in the same
 * direction.
 */
using UnityEngine;

public class SpeedLimiter : MonoBehaviour
{
    public Rigidbody2D mBody;
    public float maxSpeed = 10;
    public float minSpeed = 2;

    // Update is called once per frame
    void Update()
    {
        if (mBody.velocity.magnitude > maxSpeed)
        {
            // (12, 16) has speed 20, so with maxSpeed 10 it becomes (6, 8).
            mBody.velocity = (mBody.velocity / mBody.velocity.magnitude) * Mathf.Min(mBody.velocity.magnitude, maxSpeed);
        }
    }
}
