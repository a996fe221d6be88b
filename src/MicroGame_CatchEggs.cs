/*
 * Catch mini-game in which the player's x follows the mouse, clamped to MinX..MaxX, to catch a
 * falling ball. Init parks the ball above the player with no gravity and resets the score and
 * markers; Play turns gravity on. A collision reported through OnPlayerCollision scores and
 * respawns the ball at a random x. A ball that falls below the miss height respawns above the
 * player and counts a failure. Five points end the round one second later.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MicroGame_CatchEggs : MicroGame_Base
{
    public Vector3 OriginalBallPosition;
    public TextMeshPro ScoreLabel;

    public float MinX = -1, MaxX = 1;

    public Rigidbody2D ball;
    public Transform player;

    public float Fails;
    public GameObject[] ScoreObjects;
    public override void Init()
    {
        ball.gravityScale = 0;
        ball.transform.position = new Vector3(player.position.x, OriginalBallPosition.y, player.position.z);
        ball.gameObject.SetActive(true);

        ball.velocity = Vector2.zero;

        // Because OnPlay is already true, the player follows the mouse during the tutorial while
        // the ball hangs until Play gives it gravity.
        OnPlay = true;

        // The round starts at rank S; a single failure sets D, and only the next Init restores S.
        rank = eRank.S;
        base.Init();

        score = 0;
        Fails = 0;
        ScoreLabel.text = score.ToString();

        for (int i = 0; i < ScoreObjects.Length; i++)
        {
            ScoreObjects[i].SetActive(false);

        }
    }
    void Update()
    {
        if (OnPlay)
        {
            Vector2 ClampMouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            player.position = new Vector3(Mathf.Clamp(ClampMouse.x, MinX, MaxX), player.position.y, player.position.z);

            // A ball below this height is a miss: it goes back above the player with its speed
            // cleared.
            if (ball.position.y < -0.924f)
            {
                ball.transform.position = new Vector3(player.position.x, OriginalBallPosition.y, player.position.z);
                ball.velocity = Vector2.zero;
                CallFailure();
            }
        }
    }

    public override void CallFailure()
    {
        base.CallFailure();

        Fails++;

        rank = eRank.D;
    }
    public override void CallPoint()
    {
        score++;
        ScoreLabel.text = score.ToString();
        base.CallPoint();

        // This respawn sets localPosition with x random in -1.5..1.5, while misses place the ball
        // in world space.
        ball.transform.localPosition = new Vector3(Random.Range(-1.5f, 1.5f), OriginalBallPosition.y, player.position.z);
        ball.velocity = Vector2.zero;
        // On the fifth point OnPlay turns off, which stops the player movement and miss checks;
        // the ball hides and Finish runs after one second.
        if (score >= 5)
        {
            OnPlay = false;
            ball.gameObject.SetActive(false);
            StartCoroutine(DelayedFinish());
        }

        for (int i = 0; i < ScoreObjects.Length; i++)
        {
            // Lights one marker per point; score 3 lights markers 0 to 2. Only Init turns them
            // off.
            if (i < score)
            {
                ScoreObjects[i].SetActive(true);
            }

        }

    }

    IEnumerator DelayedFinish()
    {
        yield return new WaitForSeconds(1);
        Finish();
    }

    public void OnPlayerCollision(OnCollisionNotify notifier)
    {
        if (notifier.lastCollData != null)
        {
            // Collisions count only while OnPlay is set, which includes the tutorial period after
            // Init.
            if (OnPlay)
            {
                CallPoint();
                Debug.Log("POINT!");
            }



        }
    }
    public override void Play()
    {
        base.Play();
        ball.gravityScale = 0.8f;


        OnPlay = true;
    }
}
