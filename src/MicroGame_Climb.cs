/*
 * Tap-to-climb mini-game. Each point during play adds tapValue to pathValue, and Update moves
 * Player from origin toward end by that fraction. Reaching 1 before the deadline set in Play
 * finishes with rank S; otherwise Update calls Fail, which finishes with rank D. Both endings
 * require OnPlay, and Finish clears it, so only the first ending counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class MicroGame_Climb : MicroGame_Base
{
    float pathValue;

    public Transform end, origin,Player;

    float lastTick;

    public SpriteRenderer rope;


    /// <summary>
    /// At 0.04 per tap, about 25 taps reach the end within the five seconds.
    /// </summary>
    float tapValue = 0.04f;
    float maxLoseValue = 0.0009f;
    float minLoseValue = 0.005f;

    /// <summary>
    /// This starting value is replaced by an absolute time when Play runs.
    /// </summary>
    float deadline = 6;
    public override void Init()
    {
        OnPlay = false;
        pathValue = 0;
        score = 0;
        base.Init();
    }

    public override void Play()
    {
        base.Play();
        // An absolute time five seconds from Play, not a duration.
        deadline = Time.time + 5;

        OnPlay = true;
    }
    public override void CallFailure()
    {
        base.CallFailure();
    }
    public override void CallPoint()
    {
        if (OnPlay)
        {
            base.CallPoint();
            score++;
            pathValue += tapValue;

            // Finish clears OnPlay, so taps after the top are ignored.
            if (pathValue >= 1)
            {
                rank = eRank.S;
                Finish();
            }
        }
    }

    public void Fail()
    {
        if (OnPlay)
        {

            rank = eRank.D;
            Debug.Log("FAIL");
            Finish();
        }
    }

    public override void Finish()
    {
        base.Finish();
    }

    IEnumerator DelayedFinish()
    {
        yield return new WaitForSeconds(1);
        Finish();
    }

    void Update()
    {
        if (OnPlay)
        {
            if (pathValue < 0)
            { pathValue = 0; }

            Player.transform.position = Vector3.Lerp(origin.position, end.position, pathValue);
            // Missing the deadline fails the climb.
            if (deadline < Time.time)
                Fail();
        }
    }

}
