/*
 * Rolling controller driven by UI drag events. OnSwipeStart records the pointer's angle around
 * Center and starts the mix animation; OnSwipeEnd clears OnDrag. AddScore sets the roll
 * animation's face and speed from the running score, and Fail slows it. MicroEnded stores the
 * score, hides the micro game and window, and plays a celebration. One second later it opens the
 * winner UI with a rank from score / MaxScore and Finish as its callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MiniController_Swipe : MiniController_Base
{
    public Slider scoreBar;
    public Transform Center;
    Vector2 SwipeStart;
    bool OnDrag;
    public float PreviousAngle;
    float speed;
    public Animator rollSpeed;
    public void OnSwipeStart(BaseEventData data)
    {
        OnDrag = true;
        Vector2 mousePos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // Atan2 gives the angle from Center to the pointer in degrees, from -180 to 180; a pointer
        // straight above Center gives 90.
        PreviousAngle = Mathf.Atan2(mousePos.y - Center.position.y, mousePos.x - Center.position.x) * Mathf.Rad2Deg;

        rollSpeed.SetTrigger("Action Mix");
    }
    public void OnSwipeEnd(BaseEventData data)
    {
        OnDrag = false;
    }


    public override void MicroEnded(float NewScore)
    {
        base.MicroEnded(NewScore);

        score = NewScore;

        currentMicroGame.gameObject.SetActive(false);
        MicroWindow.SetActive(false);

        //animation
        rollSpeed.SetTrigger("Expression Celebrate");
        rollSpeed.SetFloat("speed", 2);

        StartCoroutine(EndScreenDelayed());
    }
    IEnumerator EndScreenDelayed()
    {
        yield return new WaitForSeconds(1);
        // Rank comes from lerping 5 down to 0 by the score's share of MaxScore, so MaxScore or more
        // gives rank 0 and a score of 0 gives 5.
        CanvasManager.instance.winnerUI.EnableUI(Finish, (eRank)Mathf.RoundToInt(Mathf.Lerp(5, 0, score / MaxScore)));

        currentMicroGame.gameObject.SetActive(false);
    }
    int timer = 10;
    public override void AddScore(int value)
    {
        base.AddScore(value);


        // A score above 6 (for example 7) gives a happy face at speed 1.4; 6 or below gives focus
        // at speed 1. This runs on every call, including negative values.
        if (score > 6)
        {
            rollSpeed.SetTrigger("Expression Happy");
            rollSpeed.SetFloat("speed", 1.4f);
        }
        else {
            rollSpeed.SetTrigger("Expression Focus");
            rollSpeed.SetFloat("speed",1);
        }
    }

    public override void Fail()
    {
        base.Fail();

        rollSpeed.SetTrigger("Expression Worried");
        rollSpeed.SetFloat("speed", 0.5f);
    }

    public override void Finish()
    {
        Debug.Log("Time to get the final score");

        base.Finish();
    }

    public override void Trigger()
    {
        timer = 10;

        base.Trigger();
      }
}
