/*
 * Step that finishes as soon as any mix is dropped into any MixSlot, whichever slot it is.
 */
using UnityEngine;

public class TutorialBlockOnDrag : TutorialBlock
{
  
    public override void Trigger()
    {
        base.Trigger();
        MixSlot.OnMixAdded += OnMixDrop;
    }

    public override void Finish()
    {
        base.Finish();
        MixSlot.OnMixAdded -= OnMixDrop;
    }

    public void OnMixDrop(MixSlot slot)
    {
        Finish();
    }


}
