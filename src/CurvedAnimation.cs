using System;
using System.Collections;
using UnityEngine;

public class CurvedAnimation : MonoBehaviour
{
    /// <summary>
    /// renderer of the particle
    /// </summary>
    public SpriteRenderer _renderer;

    /// <summary>
    /// Speed multiplier of the animation
    /// </summary>
    public float speed = 0.04f;

    /// <summary>
    /// Custom endcall, cleared after it is invoked
    /// </summary>
    public Action endCall;

    public delegate void CurrencyDelegate(CurvedAnimation particle);

    public event CurrencyDelegate AnimationEnd;

    public event CurrencyDelegate AnimationReset;

    public GameObject[] particles;

    private IEnumerator runningAnimation;

    /// <summary>
    /// Lazily fetches the SpriteRenderer from this object when none is assigned in the inspector.
    /// </summary>
    public SpriteRenderer mRenderer
    {
        get
        {
            if (_renderer == null)
            {
                _renderer = GetComponent<SpriteRenderer>();
            }

            return this._renderer;
        }
    }

    /// <summary>
    /// plays the animation, if the particle is already playing, it gets interrupted.
    /// </summary>
    /// <param name="StartPosition">Position of the particle in the world.</param>
    /// <param name="TargetPosition">World position of the target.</param>
    public void Play(Vector3 StartPosition, Vector3 TargetPosition, Sprite iSprite)
    {
        // Stops the running routine first so two routines never move the same particle at once.
        if (runningAnimation != null)
        {
            this.StopCoroutine(runningAnimation);
        }

        runningAnimation = AnimationRoutine(StartPosition, TargetPosition);
        this.gameObject.SetActive(true);
        this.StartCoroutine(runningAnimation);
    }

    /// <summary>
    /// Interrupts any animation the particle has.
    /// </summary>
    public void Interrupt()
    {
        // Only an active particle is reset; this clears every AnimationEnd subscriber, so the
        // pool's re-enqueue handler is lost too.
        if (this.gameObject.activeInHierarchy)
        {
            this.StopAllCoroutines();
            this.gameObject.SetActive(false);
            AnimationEnd = null;

            if (AnimationReset != null)
            {
                AnimationReset(this);
            }
        }
    }

    private static WaitForFixedUpdate fixedWait = new WaitForFixedUpdate();

    private IEnumerator AnimationRoutine(Vector3 StartPosition, Vector3 TargetPosition)
    {
        // Safety cap of three seconds so a tiny speed cannot keep the particle flying forever.
        float ForcedFinishTime = Time.time + 3.0f;
        float t = 0;
        // Control point is shifted sideways by up to three units on x, which bends the path left
        // or right at random.
        Vector3 RadiusPosition = new Vector3(StartPosition.x - UnityEngine.Random.Range(-3.0f, 3.0f), StartPosition.y, StartPosition.z);
        this.transform.position = StartPosition;
        while (t <= 1)
        {
            // Quadratic Bezier: (1-t)^2*P0 + 2(1-t)t*P1 + t^2*P2. With speed 0.04 it takes about
            // 26 fixed steps to pass t = 1.
            float xPoint = (1 - t) * (1 - t) * StartPosition.x + 2 * (1 - t) * (t * RadiusPosition.x) + t * t * TargetPosition.x;
            float yPoint = (1 - t) * (1 - t) * StartPosition.y + 2 * (1 - t) * (t * RadiusPosition.y) + t * t * TargetPosition.y;

            this.transform.position = new Vector3(xPoint, yPoint, this.transform.position.z);

            t += speed;

            if (Time.time > ForcedFinishTime)
            {
                break;
            }

            yield return fixedWait;
        }

        // The custom callback runs once and is cleared, so a pooled particle does not repeat an
        // earlier caller's callback.
        if (endCall != null)
        {
            endCall();
            endCall = null;
        }

        // At the end of the movement
        yield return fixedWait;
        if (AnimationEnd != null)
        {
            AnimationEnd(this);
        }

        if (AnimationReset != null)
        {
            AnimationReset(this);
        }

        runningAnimation = null;
    }
}
