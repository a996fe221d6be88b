/*
 * Tug minigame: each tap in CallPoint pulls the player along a path from origin to end by a fixed
 * amount, while every fixed step pulls it back a little. Update clamps progress at zero, moves the
 * player and ends play once the five-second deadline set in Play passes. FixedUpdate also shortens
 * the rope sprite and drains the countdown fill. Rank is decided only in Finish, by whether
 * progress ended above 0.7.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MicroGame_Tap : MicroGame_Base
{
    private float pathValue = 0f; // Range from 0 (start) to 1 (end).
    private float tapValue = 0.06f;
    private float maxLoseValue = 0.0009f;
    private float minLoseValue = 0.005f;
    public Transform end; // The ending position on the path.
    public Transform origin; // The starting position on the path.
    public Transform Player; // The player object to be moved along the path.
    public float MinRopeLength = 0.5123346f;
    public float MaxRopeLength = 2.919828f;
    public Color GreenColor;
    public Color RedColor;
    public Image CircleFill;
    public SpriteRenderer rope;
    public TextMeshPro timer;
    private float lastTick = 0f;
    private float deadline = 6f;

    public override void Init()
    {
        OnPlay = false;
        pathValue = 0f;
        CircleFill.fillAmount = 1f;
        base.Init();
    }

    public override void Play()
    {
        base.Play();
        deadline = Time.time + 5f;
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
            // One tap, 0.06, equals twelve fixed steps of drain at 0.005, so steady tapping must
            // outpace about twelve fixed steps per tap to advance.
            pathValue += tapValue;
        }
    }

    public override void Finish()
    {
        // Example: twelve taps with no drain give 0.72, just over the 0.7 needed for rank S.
        if (pathValue > 0.7f)
        {
            rank = eRank.S;
        }
        else
        {
            rank = eRank.D;
        }

        base.Finish();
    }

    private IEnumerator DelayedFinish()
    {
        yield return new WaitForSeconds(1f);
        Finish();
    }

    private void FixedUpdate()
    {
        if (OnPlay)
        {
            // The rope shrinks from MaxRopeLength toward MinRopeLength as progress rises;
            // Mathf.Lerp clamps, so progress beyond 1 keeps it at the minimum.
            rope.size = new Vector2(rope.size.x, Mathf.Lerp(MaxRopeLength, MinRopeLength, pathValue));
            pathValue -= minLoseValue;
            // The full 0 to 5 s range matches the deadline set in Play, so the fill drains evenly
            // and turns red in the last 1.5 s.
            CircleFill.fillAmount = Mathf.InverseLerp(0f, 5f, deadline - Time.time);
            if (CircleFill.fillAmount < 0.3f)
            {
                CircleFill.color = RedColor;
            }
            else
            {
                CircleFill.color = GreenColor;
            }
        }
    }

    void Update()
    {
        if (OnPlay)
        {
            // Drain can push progress below zero in FixedUpdate; resetting it here keeps earlier
            // taps from being spent paying off a negative balance.
            if (pathValue < 0f)
            {
                pathValue = 0f;
            }

            Player.transform.position = Vector3.Lerp(origin.position, end.position, pathValue);
            if (deadline < Time.time)
            {
                OnPlay = false;
                // Play stops at once, and Finish runs a second later, grading whatever progress
                // remains.
                StartCoroutine(DelayedFinish());
            }
        }
    }
}
