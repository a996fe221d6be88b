/*
 * Onion-picking minigame: Init marks six of the clickables as correct and gives the rest random
 * wrong sprites. Play starts an eight-second deadline, and FixedUpdate drains a circular fill and
 * ends the round in failure when time runs out. Clicks arrive through OnionSelected: a wrong onion
 * ends the round with rank D after a one-second delay, while clearing every correct one sets rank
 * S and finishes at once. Finish then lowers the rank to D if any clickable still has a negative
 * id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class MicroGame_Onions : MicroGame_Base
{
    public OnClickSprite[] clickables;
    public Sprite CorrectSprite;
    public Sprite[] IncorrectSprite;
    public Image CircleFill;
    public Color GreenColor;
    public Color RedColor;
    private float deadline = 6f;
    private int CorrectCount;
    public List<int> CorrectAnswers = new List<int>();

    private void Start()
    {
        Init();
    }

    public override void Init()
    {
        base.Init();
        //Pick which objects are correct (pick 6).
        //assign sprites.
        OnPlay = false;
        rank = eRank.S;
        CorrectAnswers.Clear();
        // Candidates are indices 1 to 9, and random removals leave six of them, so clickable 0 is
        // never marked correct.
        for (int i = 1; i < 10; i++)
        {
            CorrectAnswers.Add(i);
        }

        while (CorrectAnswers.Count > 6)
            CorrectAnswers.RemoveAt((Random.Range(0, CorrectAnswers.Count)));
        CorrectCount = 0;
        for (int i = 0; i < clickables.Length; i++)
        {
            // CorrectCount counts only indices that both survived the draw and exist in
            // clickables, so it is the number of correct taps OnionSelected waits for.
            if (CorrectAnswers.Contains(i))
            {
                clickables[i].id = 1;
                clickables[i].sRenderer.sprite = CorrectSprite;
                CorrectCount++;
            }
            else
            {
                clickables[i].id = -1;
                clickables[i].sRenderer.sprite = IncorrectSprite[Random.Range(0, IncorrectSprite.Length)];
            }

            clickables[i].Interactable = true;
            clickables[i].gameObject.SetActive(true);
        }
    }

    public override void Play()
    {
        // An absolute time eight seconds from now, not a duration.
        deadline = Time.time + 8f;
        base.Play();
    }

    public override void Finish()
    {
        base.Finish();
        for (int i = 0; i < clickables.Length; i++)
        {
            if (clickables[i].id < 0)
            {
                rank = eRank.D;
            }
        }
    }

    public override void CallPoint()
    {
        base.CallPoint();
    }


    private IEnumerator DelayedFinish()
    {
        // Runs synchronously when the coroutine starts, so clicks and the timer stop before the
        // one-second wait.
        OnPlay = false;
        yield return new WaitForSeconds(1f);
        Finish();
    }

    public override void CallFailure()
    {
        base.CallFailure();
    }

    private void FixedUpdate()
    {
        if (OnPlay == false)
            return;
        // The fill maps the last five seconds onto 1 to 0, so it stays full for the first three of
        // the eight. With 2.5 s left it shows 0.5, and it turns red once under 1.5 s remain.
        CircleFill.fillAmount = Mathf.InverseLerp(0f, 5f, deadline - Time.time);
        if (CircleFill.fillAmount < 0.3f)
        {
            CircleFill.color = RedColor;
        }
        else
        {
            CircleFill.color = GreenColor;
        }

        if (deadline < Time.time)
        {
            OnPlay = false;
            rank = eRank.D;
            StartCoroutine(DelayedFinish());
        }
    }

    public void OnionSelected(OnClickSprite Clicked)
    {
        if (OnPlay == false)
            return;
        Clicked.gameObject.SetActive(false);
        Debug.Log("selected");
        if (Clicked.id < 0)
        {
            // Giving the clicked wrong onion id 1 keeps Finish's scan for negative ids from
            // counting it.
            Clicked.id = 1;
            rank = eRank.D;
            StartCoroutine(DelayedFinish());
        }
        else
        {
            // Each correct tap counts down from the number set in Init; the last one finishes at
            // once instead of through the delayed path.
            CorrectCount--;
            if (CorrectCount <= 0)
            {
                rank = eRank.S;
                Finish();
            }
        }
    }
}
