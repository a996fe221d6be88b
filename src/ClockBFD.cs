/*
 * Each time ClientsManager reports that the bell was used, this hides the bell and shows the BFD
 * object. DisableBFD hides the object again and raises the inspector event and then the static
 * OnFinished event. Nothing here turns the bell back on.
 */
using UnityEngine;
using UnityEngine.Events;

public class ClockBFD : MonoBehaviour
{
    public GameObject BFDObject;

    public GameObject Bell;

    public UnityEvent OnBFDEnded;

    public delegate void ClockBFDCall();
    public static event ClockBFDCall OnFinished;

    private void Start()
    {
        // Removed again in OnDestroy.
        ClientsManager.OnBellUsed += TriggerBFD;
    }

    private void OnDestroy()
    {
        ClientsManager.OnBellUsed -= TriggerBFD;
    }

    public void TriggerBFD()
    {
        Bell.SetActive(false);
        BFDObject.SetActive(true);
    }

    public void DisableBFD()
    {
        BFDObject.SetActive(false);

        if(OnBFDEnded != null)
        {
            OnBFDEnded.Invoke();
        }

        if (OnFinished != null)
        {
            OnFinished.Invoke();
        }
    }
}
