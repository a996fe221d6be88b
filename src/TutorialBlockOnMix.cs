/*
 * Step that finishes when a mix starts if onMixStart is set, and when a mix finishes otherwise.
 */
using UnityEngine;

public class TutorialBlockOnMix : TutorialBlock
{
    public bool onMixStart = false;

    public override void Trigger()
    {
        base.Trigger();
        if (onMixStart)
        {
            Mixes.OnMixStarted += OnMixStarted;
        }
        else
        {
            Mixes.OnMixFinished += OnMixFinished;
        }
    }

    public override void Finish()
    {
        base.Finish();
        // The same flag decides which handler to remove, so changing onMixStart between Trigger
        // and Finish would leave the first handler subscribed.
        if (onMixStart)
        {
            Mixes.OnMixStarted -= OnMixStarted;
        }
        else
        {
            Mixes.OnMixFinished -= OnMixFinished;
        }
    }

    public void OnMixStarted()
    {
        Finish();
    }
    public void OnMixFinished()
    {
        Finish();
    }


}
