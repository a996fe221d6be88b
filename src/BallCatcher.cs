/*
 * Scores a bounce minigame: touching a Player-tagged trigger relaunches this body upward at a
 * random left or right angle, and each collision with a Bubble-tagged object adds a point. The
 * high score lives in PlayerPrefs, and UpdateHighScoreText saves and shows it only when the
 * current score beats it.
 */
using TMPro;
using UnityEngine;

public class BallCatcher : MonoBehaviour
{
    public Rigidbody2D rBody;
    public Animator BunnyAnimator;
    [HideInInspector] public int currentScore;
    public TextMeshPro currentScoreText;
    public TextMeshPro highScoreText;

    /// <summary>
    /// Reads 0 when nothing has been saved yet, so the first positive round score becomes the high
    /// score.
    /// </summary>
    int highScore
    {
        get
        {
            if (PlayerPrefs.HasKey("MINIGAME_BALLS_SCORE"))
            {
                return PlayerPrefs.GetInt("MINIGAME_BALLS_SCORE");
            }
            return 0;
        }
        set
        {
            PlayerPrefs.SetInt("MINIGAME_BALLS_SCORE", value);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log(other.name);
        if (other.CompareTag("Player"))
        {
            // Velocity is zeroed first so that each bounce has the same strength whatever the
            // incoming speed. The force is (±0.1–1, 1) scaled by 550; for example, 0.5 gives (275,
            // 550) or (-275, 550).
            rBody.velocity = Vector2.zero;
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                rBody.AddForce((new Vector2(UnityEngine.Random.Range(0.1f, 1f), 1)) * 550);
            }
            else
            {
                rBody.AddForce((new Vector2(-UnityEngine.Random.Range(0.1f, 1f), 1)) * 550);
            }
            BunnyAnimator.SetTrigger("Hitted");
        }
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Bubble"))
        {
            currentScore++;
            currentScoreText.text = currentScore.ToString();
        }
    }

    public void ResetCurrenthScoreText()
    {
        currentScore = 0;
        currentScoreText.text = currentScore.ToString();
    }

    /// <summary>
    /// The label stays untouched when the score does not beat the record; SetHighScoreText shows
    /// the stored value on its own.
    /// </summary>
    public void UpdateHighScoreText()
    {
        if (currentScore > highScore)
        {
            highScore = currentScore;
            SetHighScoreText();
        }
    }

    public void SetHighScoreText()
    {
        highScoreText.text = highScore.ToString();
    }
}
