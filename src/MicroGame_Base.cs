using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Base for the short mini-games run by a controller. Subclasses override the virtual steps and
/// call these base versions, which toggle OnPlay, show canvas messages and raise the events the
/// controller listens to. Init activates the game and opens the tutorial window one second later.
/// Play sets OnPlay and shows the start message. Finish shows Perfect only for rank S and Bad for
/// any other rank, then raises OnFinish.
/// </summary>
public class MicroGame_Base : MonoBehaviour
{
    public delegate void MicroAction(MicroGame_Base micro);

    public event MicroAction OnPoint;
    public event MicroAction OnFailure;
    public event MicroAction OnFinish;

    public Kitchen Controller;
    public UnityEvent OnPointUnityEvent;
    public bool OnPlay;
    public GameObject TutorialWindow;

    public float score;

    public eRank rank = eRank.D;
    public virtual void Init()
    {
        gameObject.SetActive(true);
        StartCoroutine(EnableTutorial());
    }

    IEnumerator EnableTutorial()
    {
        yield return new WaitForSeconds(1);
        TutorialWindow.SetActive(true);
    }

    public virtual void Play()
    {
        OnPlay = true;
        CanvasManager.instance.EnableMessage(eCanvasMessage.Start);
    }
    public virtual void Finish()
    {
        OnPlay = false;
        if (rank == eRank.S)
            CanvasManager.instance.EnableMessage(eCanvasMessage.Perfect);
        else
            CanvasManager.instance.EnableMessage(eCanvasMessage.Bad);

        if (OnFinish != null)
            OnFinish(this);
    }
    public virtual void CallPoint()
    {
        if (OnPoint != null)
            OnPoint(this);

        // A point raises both the C# event and the inspector-wired UnityEvent.
        if (OnPointUnityEvent != null)
            OnPointUnityEvent.Invoke();
    }

    public virtual void CallFailure()
    {
        if (OnFailure != null)
            OnFailure(this);


    }
}
