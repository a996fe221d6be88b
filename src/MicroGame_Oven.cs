/*
 * Timing minigame in which a flame sweeps back and forth between two bar points while OnPlay is
 * true. A tap reaches CallPoint, which starts DelayedFinish only while play is active. That
 * coroutine freezes the flame and drops the hammer. It grades the round by whether the flame lies
 * between two score points, and it sends the answer to the animator. After two waits it restores
 * the hammer and calls Finish. Init resets the hammer and dough and is also run once from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MicroGame_Oven : MicroGame_Base
{
    public Transform BarPointA;
    public Transform BarPointB;
    public Transform ScorePointC;
    public Transform ScorePointD;
    public Transform Flame;
    public Animator HammerAnimator;
    public SpriteRenderer HammerRenderer;
    public Sprite HammerUp;
    public Sprite HammerDown;
    public float IdlePosition;
    public float HittedPosition;
    public Sprite NormalDough;
    public Sprite GoodDough;
    public Sprite BadDough;
    public SpriteRenderer DoughRenderer;
    private float t = 0;
    private bool forward = true;
    private float speed = 0.05f;

    private void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();
        OnPlay = false;
        HammerRenderer.transform.localPosition = new Vector3(
            HammerRenderer.transform.localPosition.x, IdlePosition, 0);
        HammerRenderer.sprite = HammerUp;
        DoughRenderer.sprite = NormalDough;
    }

    public override void Play()
    {
        base.Play();
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void CallPoint()
    {
        base.CallPoint();
        // base.CallPoint runs even when play has ended; only the hammer sequence is gated, so a
        // second tap cannot start it twice.
        if (OnPlay)
        {
            StartCoroutine(DelayedFinish());
        }
    }

    private IEnumerator DelayedFinish()
    {
        // Clearing OnPlay first stops FixedUpdate, so the flame position judged below is the one
        // at the moment of the tap.
        OnPlay = false;
        HammerRenderer.transform.localPosition = new Vector3(
            HammerRenderer.transform.localPosition.x, HittedPosition, 0);
        HammerAnimator.SetTrigger("Hammer_Down");
        HammerAnimator.SetTrigger("Dough_Smash");
        // Both bounds are strict and use world x only; a flame exactly on ScorePointC or
        // ScorePointD counts as a miss.
        if (Flame.transform.position.x > ScorePointC.position.x
            && Flame.transform.position.x < ScorePointD.position.x)
        {
            rank = eRank.S;
            HammerAnimator.SetBool("Dough_Answer", true);
        }
        else
        {
            rank = eRank.D;
            HammerAnimator.SetBool("Dough_Answer", false);
        }

        // The hammer stays down 1.2 s for the animation, then 1 s more passes in idle pose before
        // Finish, so a round ends about 2.2 s after the tap.
        yield return new WaitForSeconds(1.2f);
        HammerRenderer.transform.localPosition = new Vector3(
            HammerRenderer.transform.localPosition.x, IdlePosition, 0);
        HammerRenderer.sprite = HammerUp;
        yield return new WaitForSeconds(1f);
        Finish();
    }

    public override void CallFailure()
    {
        base.CallFailure();
    }

    private void FixedUpdate()
    {
        if (OnPlay == false)
            return;
        // With speed 0.05 the flame crosses from A to B in about twenty fixed steps, then
        // reverses.
        if (forward == true)
        {
            t += speed;
        }
        else
        {
            t -= speed;
        }

        // An overshoot is clamped back to the end before the position is set, so the flame never
        // leaves the segment between the bar points.
        if (t > 1f)
        {
            forward = false;
            t = 1f;
        }
        else if (t < 0f)
        {
            forward = true;
            t = 0;
        }

        Flame.transform.position = Vector3.Lerp(BarPointA.position, BarPointB.position, t);
    }
}
