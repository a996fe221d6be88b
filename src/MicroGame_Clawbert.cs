/*
 * Claw mini-game. While playing, the claw swings between BarPointA and BarPointB in FixedUpdate. A
 * point opens the hammer, drops the cherry under gravity and finishes about 2.2 seconds later.
 * Init keeps OnPlay off and rank D, and puts the cherry back at its first recorded local position
 * with no gravity. Unless TriggerCake ends the round first with rank S, the delayed finish keeps
 * rank D.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class MicroGame_Clawbert : MicroGame_Base
{

    public Transform BarPointA;
    public Transform BarPointB;

    public Animator HammerAnimator;
    public SpriteRenderer Claw;
    public Rigidbody2D cherry;


    Vector3 cherryOriginalPosition;

    // Start is called before the first frame update
    void Start()
    {
        // Init runs here on start as well as when a controller calls it.
        Init();
    }

    float t;
    bool forward = true;
    /// <summary>
    /// t moves 0.02 per physics step, so one sweep from 0 to 1 takes 50 steps.
    /// </summary>
    float speed = 0.02f;

    public override void Init()
    {
        base.Init();
        OnPlay = false;
        rank = eRank.D;

        Claw.transform.localPosition = new Vector3(Claw.transform.localPosition.x, Claw.transform.localPosition.y, 0);

        // Only the first recorded position is kept, so later Inits reset the cherry to where it
        // started.
        if (cherryOriginalPosition == Vector3.zero)
        {
            cherryOriginalPosition = cherry.transform.localPosition;
        }


        // 0.5 is the bar's midpoint, but the claw only moves there once FixedUpdate runs with
        // OnPlay set. The swing direction carries over from the last round.
        t = 0.5f;
        cherry.gravityScale = 0;
        cherry.transform.localPosition = cherryOriginalPosition;
    }
    public override void Play()
    {
        base.Play();

    }

    /// <summary>
    /// Skips the cherry reset in this class's Finish and ends with rank S, in place of the pending
    /// DelayedFinish.
    /// </summary>
    public void TriggerCake()
    {
        StopAllCoroutines();
        rank = eRank.S;

        base.Finish();
    }

    public override void Finish()
    {
        cherry.gravityScale = 0;
        base.Finish();
    }
    public override void CallPoint()
    {

        base.CallPoint();
        // Only the first point acts, because DelayedFinish clears OnPlay at once.
        if (OnPlay)
        {
            HammerAnimator.SetTrigger("Open");
            cherry.gravityScale = 1;
            StartCoroutine(DelayedFinish());
        }
    }

    IEnumerator DelayedFinish()
    {
        OnPlay = false;
        Claw.transform.localPosition = new Vector3(Claw.transform.localPosition.x, Claw.transform.localPosition.y, 0);

        yield return new WaitForSeconds(1.2f);
        Claw.transform.localPosition = new Vector3(Claw.transform.localPosition.x, Claw.transform.localPosition.y, 0);
        yield return new WaitForSeconds(1);

        Finish();
    }
    public override void CallFailure()
    {
        base.CallFailure();



    }

    void FixedUpdate()
    {
        if (!OnPlay)
            return;
        if (forward)
            t += speed;
        else
            t -= speed;

        // Clamps t and reverses at the ends; for example, 0.99 + 0.02 = 1.01 becomes 1 and the
        // swing turns back.
        if (t > 1)
        {
            forward = false;
            t = 1;
        }
        else
            if (t < 0)
        {
            forward = true;
            t = 0;
        }


        Claw.transform.position = new Vector3(Mathf.Lerp(BarPointA.position.x, BarPointB.position.x, t), Claw.transform.position.y, 0);

    }
}
