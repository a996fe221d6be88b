/*
 * Rolling-pin minigame: the player drags the roll up and down, and each crossing past the upper
 * point, then the lower one, scores a point. Points advance a dough level through the DoughScores
 * thresholds and swap in the matching sprite. One more point after the last threshold sets rank S
 * and finishes. Play starts a nine-second MicroTimer whose ticks drive the fill bar; if it runs
 * out, TimerFinished sets rank D and finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MicroGame_Roll : MicroGame_Base
{
    public float maxRollCord = 10f;
    public float minRollCord = -10f;
    public Transform Roll;
    public Vector3 StartDragOrigin;
    public Vector3 StartRollPosition;
    private bool goingUp = true;
    public Transform UpperPoint;
    public Transform BottomPoint;
    public SpriteRenderer Dough;
    public Sprite[] DoughSprites;
    public int[] DoughScores;
    private int DoughLevel = 0;
    public Image fill;
    public MicroTimer timer;
    bool Initialized;

    public override void Init()
    {
        Roll.transform.position = new Vector3(Roll.transform.position.x, minRollCord, 0f); //reset values.
        goingUp = true;
        DoughLevel = 0;
        Dough.sprite = DoughSprites[0];
        base.Init();
        fill.fillAmount = 1;
        // This local position replaces the world position set at the top of Init, so each round
        // starts with the roll at BottomPoint and goingUp true.
        Roll.transform.localPosition = BottomPoint.localPosition;
        // The guard subscribes to the timer only on the first Init, so repeated rounds do not add
        // duplicate handlers that would fire Finish more than once.
        if (Initialized == false)
        {
            Initialized = true;
            timer.OnFinish += TimerFinished;
            timer.OnTick += OnTick;
        }
    }

    public void OnTick(MicroTimer iTimer)
    {
        fill.fillAmount = iTimer.GetRatio();
    }

    public override void Play()
    {
        base.Play();
        timer.Trigger(9f);
        OnPlay = true;
    }

    public void PauseTimer()
    {
        timer.Pause();
    }

    public override void CallPoint()
    {
        if (OnPlay)
        {
            base.CallPoint();
            score++;
            // Example with DoughScores {3, 6}: point 3 moves to level 1, point 6 to level 2, and
            // point 7 falls to the else branch and wins.
            if (DoughLevel < DoughScores.Length)
            {
                if (score >= DoughScores[DoughLevel])
                {
                    if (DoughLevel + 1 <= DoughScores.Length)
                    {
                        DoughLevel++;
                        // A sprite is swapped only if one exists for the new level, so
                        // DoughSprites may be shorter than DoughScores plus one.
                        if (DoughLevel < DoughSprites.Length)
                            Dough.sprite = DoughSprites[DoughLevel];
                    }
                }
            }
            else
            {
                rank = eRank.S;
                Finish();
            }
        }
    }

    public void StartDrag()
    {
        if (OnPlay == false)
            return;
        // Drag start stores the pointer and roll positions so OnDrag can move the roll relative to
        // them instead of jumping to the cursor.
        StartDragOrigin = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        StartRollPosition = Roll.transform.localPosition;
    }

    public void OnDrag()
    {
        if (OnPlay == false)
            return;
        // YDiff is negative when the pointer moves up, so subtracting it raises the roll by the
        // same world distance the pointer moved.
        float YDiff = StartDragOrigin.y - Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
        Roll.transform.localPosition = new Vector3(
            Roll.transform.localPosition.x, Mathf.Clamp(StartRollPosition.y - YDiff, minRollCord, maxRollCord), 0f);
        // The direction flag alternates, so the roll must pass UpperPoint and then BottomPoint; a
        // full up-and-down stroke scores two points.
        if (goingUp)
        {
            if (Roll.transform.localPosition.y > UpperPoint.localPosition.y)
            {
                CallPoint();
                goingUp = !goingUp;
            }
        }
        else
        {
            if (Roll.transform.localPosition.y < BottomPoint.localPosition.y)
            {
                CallPoint();
                goingUp = !goingUp;
            }
        }
    }

    public void TimerFinished(MicroTimer iTimer)
    {
        // Fires only when the countdown ends before the player reaches the winning point.
        rank = eRank.D;
        Finish();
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
