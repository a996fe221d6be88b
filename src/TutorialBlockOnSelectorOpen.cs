/*
 * Step that finishes the first time the mix selector opens; the handler unsubscribes itself before
 * calling Finish.
 */
using UnityEngine;

public class TutorialBlockOnSelectorOpen : TutorialBlock
{
    public override void Trigger()
    {
        base.Trigger();
        Mixes.OnSelectorOpen += MixerSelectorOpened;
    }
    public void MixerSelectorOpened(Mixes mix)
    {
        Mixes.OnSelectorOpen -= MixerSelectorOpened;
        Finish();
    }

    public override void Finish()
    {
        base.Finish();
    }


}
