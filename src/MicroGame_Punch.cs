/*
 * Reaction minigame: Play opens a punch window and starts the bunny animation. Each tap reaches
 * CallPoint. A tap while the window is open plays a punch and closes the window. A tap while it is
 * closed is a miss, which sets rank D and finishes after one second. StartPunchRange and
 * EndPunchRange reopen and close the window from outside, and three successful punches set rank S.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MicroGame_Punch : MicroGame_Base
{
    public Animator gameAnimator;
    private bool canPunch = false;
    private bool Fail;

    public override void Init()
    {
        base.Init();
    }

    public override void Play()
    {
        base.Play();
        OnPlay = true;
        canPunch = true;
        gameAnimator.enabled = true;
        gameAnimator.SetTrigger("Bunny_Idle");
        gameAnimator.SetTrigger("Trigger");
    }

    public override void CallFailure()
    {
        base.CallFailure();
    }

    public override void CallPoint()
    {
        if (OnPlay)
        {
            // base.CallPoint runs for every tap during play, hits and misses alike.
            base.CallPoint();
            if (canPunch)
            {
                gameAnimator.SetTrigger("Bunny_Punch");
                canPunch = false;
                gameAnimator.SetTrigger("Trigger");
                score++;
            }
            else
            {
                gameAnimator.SetTrigger("Bunny_Miss");
                OnPlay = false;
                Fail = true;
                rank = eRank.D;
                StartCoroutine(DelayedFinish());
                return;
            }

            // Checked after each successful punch; the third one ends the round, since score is
            // incremented only on hits here.
            if (score >= 3)
            {
                OnPlay = false;
                rank = eRank.S;
                StartCoroutine(DelayedFinish());
                return;
            }
        }
    }

    public void StartPunchRange()
    {
        canPunch = true;
    }

    public void EndPunchRange()
    {
        canPunch = false;
        // Closing the window also plays the fail animation, but it does not end the round; only a
        // later mistimed tap does.
        gameAnimator.SetTrigger("Bunny_Fail");
    }

    public override void Finish()
    {
        base.Finish();
    }

    private IEnumerator DelayedFinish()
    {
        yield return new WaitForSeconds(1f);
        Finish();
    }
}
