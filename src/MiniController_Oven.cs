/*
 * Oven controller. Trigger starts the base sequence, then resets the oven animator to off with no
 * fire or smoke. When the micro game reports its score, MicroEnded turns the oven on and picks
 * smoke, fire and bunny expressions by that score. It then calls Finish two seconds later through
 * DelayedEnd.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiniController_Oven : MiniController_Base
{
    public Animator BunnyController;
    public Animator OvenController;
    bool locked;
    public GameObject EndMessage;
    public override void AddScore(int value)
    {
        base.AddScore(value);
    }
    public override void Finish()
    {
        base.Finish();

    }

    public override void MicroEnded(float NewScore)
    {
        base.MicroEnded(NewScore);
        OvenController.SetTrigger("Oven On");
        // Scores below 5 give smoke, fire and a hot face; 5 up to 8 give smoke and a sad face; 8
        // or more give a happy face. For example, 6 gives smoke and sad.
        if (NewScore < 5)
        {
            OvenController.SetTrigger("Smoke");
            BunnyController.SetTrigger("Expressions Hot");
            OvenController.SetTrigger("Fire");
        }
        else if (NewScore < 8)
        {
            OvenController.SetTrigger("Smoke");
            BunnyController.SetTrigger("Expressions Sad");
        }
        else
        {
            BunnyController.SetTrigger("Expressions Happy");
        }

        locked = true;
        StartCoroutine(DelayedEnd());
    }

    IEnumerator DelayedEnd()
    {
        yield return new WaitForSeconds(2);
        Finish();
    }
    public override void Trigger()
    {
        locked = false;
        base.Trigger();

        OvenController.SetTrigger("Oven Off");
        OvenController.SetTrigger("Fire Off");
        OvenController.SetTrigger("Smoke Off");
    }

}
