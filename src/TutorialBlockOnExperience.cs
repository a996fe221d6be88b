/*
 * Step that finishes once shop experience rises above TotalExperience.
 */
using UnityEngine;

public class TutorialBlockOnExperience : TutorialBlock
{
    public int TotalExperience = 5;
    public override void Trigger()
    {
        base.Trigger();
        ShopExperience.OnExperienceChanged += OnExperience;
    }

    public override void Finish()
    {
        base.Finish();
        ShopExperience.OnExperienceChanged -= OnExperience;
    }


    void OnExperience(float value)
    {
        // The check is strictly greater, so with TotalExperience 5 an experience of exactly 5 does
        // not finish the step. The event argument is unused.
        if (ShopExperience.GetExperience() > TotalExperience)
        {
            Finish();
        }
    }


}
