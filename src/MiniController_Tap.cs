/*
 * Dough-kneading controller. Each AddScore plays an alternating punch and squishes the tray. As
 * the score passes targets of 5, 10, 15 and 25, it raises the dough stage and moves MaxScore to
 * the target just reached. MicroEnded, or Finish, plays a celebration and shows the winner UI
 * after one second. The rank there comes from score / MaxScore.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class MiniController_Tap : MiniController_Base
{
    public SpriteRenderer resultProduct;
    public SpriteRenderer BfdResultRenderer;

    public Animator trayController;

    public TextMeshProUGUI TimeLeftLabel;
    public Animator bunnyController;
    int[] ScoreTargets = new int[] { 5, 10, 15, 25 };
    int doughLevel;

    bool MiniGameLocked;

    public GameObject EndMessage;
    void ShowEndMessage()
    {

        bunnyController.SetTrigger("Expression Happy");
        bunnyController.SetTrigger("Action Celebrate");

        StartCoroutine(EndScreenDelayed());

    }
    IEnumerator EndScreenDelayed()
    {
        MicroWindow.SetActive(false);

        yield return new WaitForSeconds(1);
        // MaxScore is the last target reached, so score 12 with MaxScore 10 gives a share of 1.2;
        // Lerp clamps it and the rank is 0.
        CanvasManager.instance.winnerUI.EnableUI(Finish, (eRank)Mathf.RoundToInt(Mathf.Lerp(5, 0, score / MaxScore)));

        currentMicroGame.gameObject.SetActive(false);
    }
    public void OnTap()
    {
        // base.AddScore has already run, so the new score decides: even gives punch 1, odd gives
        // punch 2.
        if (score % 2 == 0)
        {
            bunnyController.SetTrigger("Action Punch 1");

        }
        else
        {
            bunnyController.SetTrigger("Action Punch 2");

        }

        trayController.SetTrigger("Squish");
        if (doughLevel < ScoreTargets.Length)
        {

            // At most one stage per tap. Score 10 at stage 0 sets MaxScore 5 and stage 1; the next
            // tap at 11 sets MaxScore 10 and stage 2.
            if (score >= ScoreTargets[doughLevel])
            {
                MaxScore = ScoreTargets[doughLevel];
                doughLevel++;
                trayController.SetInteger("New Int", doughLevel);
            }
        }
    }

    public override void AddScore(int value)
    {
        base.AddScore(value);

        OnTap();

    }

    public override void MicroEnded(float NewScore)
    {
        base.MicroEnded(NewScore);

        ShowEndMessage();
    }

    public override void Finish()
    {
        Debug.Log("Time to get the final score");
        ShowEndMessage();
        base.Finish();
        this.gameObject.SetActive(false);
    }
    public override void Trigger()
    {
        base.Trigger();
        MiniGameLocked = false;
        doughLevel = 0;
        // Each start resets to stage 0 with MaxScore 5.
        MaxScore = ScoreTargets[doughLevel];
        trayController.SetInteger("New Int", doughLevel);
    }
}
