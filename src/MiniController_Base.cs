/*
 * Base for controllers that host a MicroGame_Base. Trigger activates the object, points the
 * gameplay canvas at the main camera, raises OnStart and starts a coroutine. That coroutine shows
 * the bubbles one by one, then opens MicroWindow and calls the micro game's Init. AddScore keeps
 * score at zero or above and raises OnScoreChanged. MicroEnded stores the final score, and Finish
 * hides the object and raises OnFinish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniController_Base : MonoBehaviour
{
    public delegate void MiniGameTriggers(MiniController_Base caller);

    public event MiniGameTriggers OnStart;
    public event MiniGameTriggers OnFinish;
    public event MiniGameTriggers OnScoreChanged;

    
    public Canvas GamePlayCanvas;


    public MicroGame_Base currentMicroGame;
    public float score;
    public GameObject MicroWindow;
    public GameObject[] Bubbles;
    public float MaxScore = 10;
    public virtual void Trigger()
    {

        gameObject.SetActive(true);

        if (GamePlayCanvas != null)
        {
            GamePlayCanvas.worldCamera = Camera.main;
        }

        if(OnStart != null)
            OnStart(this);

        StartCoroutine(EnableMicroDelayed());
    }
    IEnumerator EnableMicroDelayed()
    {
        yield return new WaitForSeconds(0.3f);
        // There is a 0.3 s wait before the first bubble and after each one, so with three bubbles
        // the micro game starts at 1.2 s.
        for (int i = 0; i < Bubbles.Length; i++)
        {
            Bubbles[i].SetActive(true);


            yield return new WaitForSeconds(0.3f);
        }

        MicroWindow.SetActive(true);
        currentMicroGame.Init();
    }
    public virtual void Finish()
    {

        // Deactivating the object also stops any coroutines running on this component.
        gameObject.SetActive(false);
        if (OnFinish != null)

            OnFinish(this);
    }
    public virtual void MicroEnded(float NewScore)
    {

        score = NewScore;
        
    }
    public virtual void AddScore(int value)
    {
        // A change that would go below zero sets 0; score 2 with value -5 gives 0.
        if (score + value >= 0)
            score = score + value;
        else
            score = 0;

        if(OnScoreChanged != null)
            OnScoreChanged(this);
    }
    public virtual void Fail()
    {

    }

}
