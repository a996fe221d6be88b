/*
 * Endless catcher game: the player paddle follows the pointer's x and flips its sprite every 0.4
 * s. A ball is reset to Origin whenever it drops below Bottom. FixedUpdate caps the ball's speed
 * and, at random intervals, spawns pooled bubbles to the left or right. After more than five
 * bubbles have come back it also spawns a coin bubble on the side away from the ball. Bubbles
 * return to their queues through the static BubbleInteractable.OnCollision event, handled by
 * ReturnBubble.
 */
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

// Bouncing ball mini game
//Use gravity;
//use directional input.
//pick from an object pool for bubbles, read from an array that keeps track of which id is enabled, and which is not, based on rolls.
//increment counter when something hits the goal to get randomized.
public class MiniGameCatcher : MonoBehaviour
{
    public Transform Player;
    public Rigidbody2D Ball;
    private float TriggerFlip;
    public Transform Origin;
    public Transform Bottom;
    private int Score = 0;
    public float LastBubbleTrigger = 0f;
    public BubbleInteractable[] Bubbles;
    public BubbleInteractable[] CoinBubbles;
    private int bubbleCount = 0;
    private Vector3 PlayerPosition = new Vector3(0, 0, 0);
    private float ScaleDelay = 0.4f;
    public float BubbleDelay = 1.8f;
    /// <summary>
    /// Queues hold inactive bubbles ready to spawn, reused oldest-first; a bubble leaves on spawn
    /// and comes back through ReturnBubble.
    /// </summary>
    private Queue<BubbleInteractable> BubblesReady = new Queue<BubbleInteractable>();
    private Queue<BubbleInteractable> CoinBubblesReady = new Queue<BubbleInteractable>();

    void Start()
    {
      // OnDestroy unsubscribes from this static event.
      BubbleInteractable.OnCollision += ReturnBubble;
        Ball.GetComponent<BallCatcher>().SetHighScoreText();
        Ball.GetComponent<BallCatcher>().ResetCurrenthScoreText();
        // Every bubble starts in its ready queue, so the array length is the most that can be on
        // screen at once.
        for (int i = 0; i < Bubbles.Length; i++)
        {
            BubblesReady.Enqueue(Bubbles[i]);
        }

        for (int i = 0; i < CoinBubbles.Length; i++)
        {
            CoinBubblesReady.Enqueue(CoinBubbles[i]);
        }
    }

    void OnDestroy()
    {
      BubbleInteractable.OnCollision -= ReturnBubble;
    }

    void Update()
    {
        //bring back fallen balls.
        PlayerPosition.Set(
            Mathf.Clamp(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, -1.63f, 1.63f),
            Player.transform.position.y,
            Player.transform.position.z);
        // The paddle moves at most 0.3 units per frame toward the clamped pointer x, so fast
        // pointer moves are smoothed over several frames.
        Player.transform.position = Vector3.MoveTowards(Player.transform.position, PlayerPosition, 0.3f);
  
        if (Ball.transform.position.y < Bottom.position.y)
        {
            //Ball Lost;
            Ball.transform.position = Origin.position;
            Ball.velocity = Vector2.zero;
            // High score text is updated before the current score text is reset, in that order,
            // each time the ball is lost.
            Ball.GetComponent<BallCatcher>().UpdateHighScoreText();
            Ball.GetComponent<BallCatcher>().ResetCurrenthScoreText();
        }


        if (TriggerFlip < Time.time)
        {
            TriggerFlip = Time.time + ScaleDelay;
            Player.localScale = new Vector3(-Player.localScale.x, Player.localScale.y, Player.localScale.z);
        }
    }

    private void FixedUpdate()
    {
        // A squared speed above 30, about 5.48 units per second, is cut by 20% each fixed step
        // until it is back under the cap.
        if (Ball.velocity.sqrMagnitude > 30f)
        {
            Ball.velocity *= 0.8f;
        }

        if (LastBubbleTrigger < Time.time)
        {
            Vector3 SpawnPosition = Vector3.zero;
            // Random.Range with ints excludes 100, so 51 to 99 picks the left band (49 of 100
            // rolls) and the rest pick the right.
            if (Random.Range(0, 100) > 50)
            {
                SpawnPosition = new Vector3(Random.Range(-2f, -0.57f), Random.Range(1.31f, 2.3f), transform.position.z);
            }
            else
            {
                SpawnPosition = new Vector3(Random.Range(0.57f, 2f), Random.Range(1.31f, 2.3f), transform.position.z);
            }

            BubbleDelay = Random.Range(1.3f, 2.3f);
            bubbleCount++;

            // When the pool is empty nothing spawns, but the next spawn time is still scheduled,
            // so the game waits for returns instead of stalling.
            if (BubblesReady.Count > 0)
            {
                BubblesReady.Peek().Trigger(SpawnPosition);
                BubblesReady.Dequeue();
            }

            LastBubbleTrigger = Time.time + BubbleDelay;
        }

        // Score counts every returned bubble; when it exceeds 5, on the sixth return, it resets
        // and a coin bubble spawns if one is free.
        if (Score > 5f)
        {
            Vector3 SpawnPosition = Vector3.zero;
            Score = 0;
            // The coin spawns on the opposite side from the ball, so the player has to send the
            // ball across to collect it.
            if (Ball.transform.position.x > 0)
            {
                SpawnPosition = new Vector3(Random.Range(-2f, -0.57f), Random.Range(1.31f, 3f), transform.position.z);
            }
            else
            {
                SpawnPosition = new Vector3(Random.Range(0.57f, 2f), Random.Range(1.1f, 3f), transform.position.z);
            }

            BubbleDelay = Random.Range(4, 6);
            bubbleCount = 0;

            if (CoinBubblesReady.Count > 0)
            {
                CoinBubblesReady.Peek().Trigger(SpawnPosition);
                CoinBubblesReady.Dequeue();
            }
        }
    }

    public void ReturnBubble(BubbleInteractable bubble)
    {
        Debug.Log(bubble.tag);
        // Coin bubbles go back to their own queue, so regular spawns never use a coin bubble.
        if (bubble.CompareTag("Coin"))
        {
            CoinBubblesReady.Enqueue(bubble);
        }
        else
        {
            BubblesReady.Enqueue(bubble);
        }
        Score++;
    }
}
