/*
 * Step that finishes the first time ClockBFD raises OnFinished after the step starts; the handler
 * unsubscribes itself so it runs only once.
 */
using UnityEngine;

public class TutorialBlockOnBellUsed : TutorialBlock
{
 

    public override void Trigger()
    {
        base.Trigger();
        ClockBFD.OnFinished += BellUsed;
    }


	void BellUsed()
    {
        ClockBFD.OnFinished -= BellUsed;
        Finish();
    }

    public override void Finish()
    {
        base.Finish();

    }

}
