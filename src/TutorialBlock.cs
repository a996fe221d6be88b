/*
 * One step in a chain of tutorial steps. Trigger activates the step and raises OnBlockStart.
 * Finish raises OnBlockFinish, hides the step and triggers NextStep. Subclasses subscribe to a
 * game event in Trigger and call Finish when that event fires.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Analytics;

public class TutorialBlock : MonoBehaviour
{
    public UnityEvent OnBlockStart;

    public UnityEvent OnBlockFinish;

    public TutorialBlock NextStep;

    public bool SendsCustomMessage;
    public string BlockMessage = string.Empty;

	public virtual void Trigger()
    {
        gameObject.SetActive(true);
        OnBlockStart?.Invoke();

    }

	public virtual void Finish()
    {

        OnBlockFinish?.Invoke();
        gameObject.SetActive(false);
        if (NextStep != null)
        {
            NextStep.Trigger();
        }

        //Send Custom Message
        if (SendsCustomMessage)
        {
            // The message is sent only after NextStep has been triggered. If Analytics is
            // disabled, the message is only logged as an error naming this object.
            if (Analytics.enabled == true){
                Analytics.CustomEvent(BlockMessage);
            }
            else
            {
                Debug.LogError("Could not send analytic message: " + BlockMessage + " at " + gameObject.name);
            }
        }
    }
}
