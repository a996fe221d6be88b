using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The ball catcher: the bunny follows the mouse and bounces the ball up into the bubbles;
/// opened by the minigame button, which shows while the shop is closed.
/// </summary>
public static partial class GameStart
{
    static partial void BuildMinigame()
    {
        MiniGameCatcher catcher = Node<MiniGameCatcher>("MiniGame", null);
        Transform area = catcher.transform;

        SpriteRenderer bunny = Figure("CatcherBunny", area, 0f, -1.6f);
        bunny.tag = "Player";
        BoxCollider2D paws = bunny.gameObject.AddComponent<BoxCollider2D>();
        paws.size = new Vector2(0.8f, 0.3f);
        paws.isTrigger = true;
        bunny.gameObject.AddComponent<PlayBunnyAudio>();
        catcher.Player = bunny.transform;

        catcher.Origin = Node("BallOrigin", area, 0f, 2.5f).transform;
        catcher.Bottom = Node("BallBottom", area, 0f, -2.5f).transform;
        // Light and bouncy: a hit on the bunny sends it up to the bubbles (y 1.3 to 2.3), and it
        // rebounds off the walls and the bubbles it hits.
        catcher.Ball = Ball("CatcherBall", area, 2.5f);
        catcher.Ball.gravityScale = 0.25f;
        CircleCollider2D ballCollider = catcher.Ball.GetComponent<CircleCollider2D>();
        ballCollider.radius = 0.2f;
        ballCollider.sharedMaterial = new PhysicsMaterial2D { bounciness = 1f };
        BallCatcher ball = catcher.Ball.gameObject.AddComponent<BallCatcher>();
        ball.rBody = catcher.Ball;
        ball.BunnyAnimator = bunny.gameObject.AddComponent<Animator>();
        ball.currentScoreText = Node<TextMeshPro>("CatcherScore", area, -1.5f, 3f);
        ball.highScoreText = Node<TextMeshPro>("CatcherHighScore", area, 1.5f, 3f);
        catcher.Ball.gameObject.AddComponent<SpeedLimiter>().mBody = catcher.Ball;

        Wall("CatcherWall_Left", area, -2.3f, 0f, new Vector2(0.2f, 8f));
        Wall("CatcherWall_Right", area, 2.3f, 0f, new Vector2(0.2f, 8f));
        Wall("CatcherCeiling", area, 0f, 3.4f, new Vector2(4.6f, 0.2f));

        catcher.Bubbles = Bubbles("Bubble_", area, "Bubble", 5);
        catcher.CoinBubbles = Bubbles("CoinBubble_", area, "Coin", 2);
        MakeButton("MiniGameCloseButton", area, catcher.gameObject.SwitchOff, 2f, -3f);
        catcher.gameObject.SetActive(false);

        // Shown while the shop is closed, once the intro tutorial is over.
        Button button = MakeButton("MinigameButton", ui, catcher.gameObject.SwitchOn, 0f, -3.5f);
        TurnOffMinigameButton turnOff = button.gameObject.AddComponent<TurnOffMinigameButton>();
        turnOff.Hand = Node<Animator>("MinigameHand", button.transform);
        turnOff.Hand.gameObject.SetActive(false);
        button.onClick.AddListener(turnOff.TurnOffHand);
        OnStoreEventCall storeEvents = button.gameObject.AddComponent<OnStoreEventCall>();
        storeEvents.ShopOpenCall = new UnityEvent();
        storeEvents.ShopOpenCall.AddListener(button.gameObject.SwitchOff);
        storeEvents.ShopOpenCall.AddListener(turnOff.DeactivateHand);
        storeEvents.ShopClosedCall = new UnityEvent();
        storeEvents.ShopClosedCall.AddListener(storeEvents.TurnOnButton);
    }

    static void Wall(string name, Transform parent, float x, float y, Vector2 size)
    {
        Node<BoxCollider2D>(name, parent, x, y).size = size;
    }

    /// <summary>
    /// Pooled bubbles, hidden until the catcher triggers them.
    /// </summary>
    static BubbleInteractable[] Bubbles(string name, Transform parent, string tag, int count)
    {
        BubbleInteractable[] bubbles = new BubbleInteractable[count];
        for (int i = 0; i < count; i++)
        {
            SpriteRenderer bubble = Figure(name + i, parent);
            bubble.tag = tag;
            bubble.gameObject.AddComponent<CircleCollider2D>().radius = 0.3f;
            bubbles[i] = bubble.gameObject.AddComponent<BubbleInteractable>();
            bubble.gameObject.SetActive(false);
        }
        return bubbles;
    }
}
