/*
 * Slides this object's local position from Origin to Target in fixed steps once a start delay has
 * passed, then jumps back to Origin and repeats.
 */
using UnityEngine;

public class LoopedLinearMovement : MonoBehaviour
{
    public Vector3 Origin;
    public Vector3 Target;
    private float t = 0;
    public float DelayedStart = 0.5f;
    public float speed = 0.1f;

    private void Start()
    {
        // Converts the delay into an absolute time once, so with the default 0.5 movement begins
        // half a second after Start.
        DelayedStart = Time.time + DelayedStart;
    }

    void FixedUpdate()
    {
        if (Time.time >= DelayedStart)
        {
            transform.localPosition = Vector3.Lerp(Origin, Target, t);
            t += speed;
            // With speed 0.1, t reaches 1 after about ten fixed steps and resets, snapping the
            // object back to Origin.
            if (t >= 1f)
            {
                t = 0;
            }
        }
    }
}
