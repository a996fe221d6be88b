using UnityEngine;

/// <summary>
/// Scrubs an animator clip toward a target progress in small steps instead of jumping.
/// </summary>
public class ClipTimeSetter : MonoBehaviour
{
    public string ClipName = "Cook Ultimate Particle";
    public Animator clipAnimator;
    public int Layer;

    public float Current;
    public float Target;

    /// <summary>
    /// Set the progress of the clip 
    /// </summary>
    /// <param name="newLevel"></param>
    public void SetClipTime(float newLevel)
    {
        // Values of 1 or more are ignored, so the clip never reaches its last frame through this
        // call.
        if (newLevel >= 1)
            return;

        Target = newLevel;
    }

    /// <summary>
    /// Called 50 times per second
    /// </summary>
    private void FixedUpdate()
    {
        if (Current != Target)
        {
            if (Current < Target)
            {
                // Rises at 0.015 per tick and falls faster at 0.025, stopping at Target.
                Current = Mathf.Min(Current + 0.015f, Target);
            }
            else
            {
                Current = Mathf.Max(Current - 0.025f, Target);
            }

            Current = Mathf.Clamp01(Current);
            clipAnimator.Play(ClipName, Layer, Current);
        }
    }
}
