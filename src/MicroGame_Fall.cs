using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Random = UnityEngine.Random;

/// <summary>
/// Timed ball-catching game: the ball drops from above the paddle, each catch scores, five catches
/// end it, and any miss drops the rank to D.
/// </summary>
public class MicroGame_Fall : MicroGame_Base
{
    public float MinX = -1f; // Minimum X position for the player (assuming player moves horizontally)
    public float MaxX = 1f;  // Maximum X position for the player (assuming player moves horizontally)
    public Rigidbody2D ball;
    public Transform player;
    public float Fails;
    public GameObject[] ScoreObjects;
    public Vector3 OriginalBallPosition;
    public TextMeshPro ScoreLabel;

    /// <summary>
    /// Gravity is switched off here and back on in Play, so the ball waits above the paddle until
    /// the game starts.
    /// </summary>
    public override void Init()
    {
        ball.GetComponent<Rigidbody2D>().gravityScale = 0f;
        //reset postion.
        ball.transform.position = new Vector3(
            player.position.x,
            OriginalBallPosition.y,
            player.position.z);
        ball.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        // Start the game when Init is called
        OnPlay = true;
        // Rank starts at S and only falls; one miss is enough to lose it.
        rank = eRank.S;
        base.Init(); // Call the base class Init method if there's any additional functionality

        // Reset score at start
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
            // Update player's position based on mouse input, clamped within bounds
            player.position =
                new Vector3(
                    Mathf.Clamp(
                        Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                        MinX,
                        MaxX),
                        player.position.y,
                        player.position.z);

            // Check if the ball is beneath the playable area
            if (ball.position.y < -0.924f)
            {
                // Ball is out of bounds, reset it to the original position
                ball.transform.position = new Vector3(player.position.x, OriginalBallPosition.y, player.position.z);
                // Reset the ball's velocity
                ball.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                // Record the failure
                CallFailure();
            }
        }
    }

    public override void CallFailure()
    {
        // Call the base method to process the failure
        base.CallFailure();

        Fails++;
        rank = eRank.D;
    }

    public override void CallPoint()
    {
        score++;
        ScoreLabel.text = score.ToString();
        base.CallPoint();
        // OnPlay goes false before the delay so more collisions during the one second cannot keep
        // scoring or start a second finish.
        if (score >= 5)
        {
            OnPlay = false;
            StartCoroutine(DelayedFinish());
        }
        // Shows one marker per point, e.g. score 3 lights the first three; markers beyond the
        // array length are ignored.
        for (int i = 0; i < ScoreObjects.Length; i++)
        {
            if (i < score)
            {
                ScoreObjects[i].SetActive(true);
            }
        }
    }

    private IEnumerator DelayedFinish()
    {
        yield return new WaitForSeconds(1f);
        Finish();
    }

    /// <summary>
    /// Scores only while playing, so a catch after the fifth point does nothing.
    /// </summary>
    public void OnPlayerCollision(OnCollisionNotify notifier)
    {
        if (notifier.lastCollData != null && OnPlay)
        {
            CallPoint();
            Debug.Log("POINT!");
        }
    }

    public override void Play()
    {
        base.Play();
        // Enable the Rigidbody gravity scale to 1 to simulate falling
        ball.GetComponent<Rigidbody2D>().gravityScale = 1;
        OnPlay = true;
    }
}
