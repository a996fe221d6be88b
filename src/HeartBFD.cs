/*
 * A heart that counts taps. TriggerBFD shows it, and shows the tutorial hand only the first time,
 * as marked by a PlayerPrefs key. Each of the first five taps plays a sound; taps one to four fire
 * the "Tap" trigger and the fifth fires "Click". Later taps are ignored until enabling again
 * resets the count. Animation events call OnAnimationTrigger and OnAnimationFinished, which raise
 * MiddleCall and EndCall.
 */
using UnityEngine;
using UnityEngine.Events;

public class HeartBFD : MonoBehaviour
{
    public UnityEvent MiddleCall;
    public UnityEvent EndCall;

    public Animator bfdAnimator;

    int Taps = 0;

    /// <summary>
    /// Static, so all instances share it, and it is only ever set to true here.
    /// </summary>
    public static bool wasTriggered = false;

    public PhotographManager photographRef;

    public GameObject TutorialHand;

    private void OnEnable()
    {
        Taps = 0;
    }


    public void TriggerBFD(int ClientID)
    {
        gameObject.SetActive(true);
        wasTriggered = true;
        if (!PlayerPrefs.HasKey("TutorialHeartHand"))
        {
            PlayerPrefs.SetInt("TutorialHeartHand", 1);
            TutorialHand.SetActive(true);
        }
        else
            TutorialHand.SetActive(false);

    }

    public void OnHeartTap()
    {
        if (Taps < 5)
        {
            Taps++;
            Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.HeartParticle);

            if (Taps < 5)
            {
                bfdAnimator.SetTrigger("Tap"); 
            }
            else
            {
                bfdAnimator.SetTrigger("Click"); 
            }
        }
    }

    public void OnAnimationTrigger()
    {
        if (MiddleCall != null)
        {
            MiddleCall.Invoke();
        }
    }

    public void OnAnimationFinished()
    {
        if (EndCall != null)
        {
            EndCall.Invoke();
        }
    }

    private void Update()
    {
        // Any left mouse press or touch counts as a heart tap while this object is active.
        if (Input.GetMouseButtonDown(0))
        {
            OnHeartTap();
        }
    }
}
