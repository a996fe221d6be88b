/*
 * Tutorial step that finishes on its own delay seconds after it starts.
 */
using System.Collections;
using UnityEngine;

public class DelayedTutorialBlock : TutorialBlock
{
    public float delay = 1.2f;

    public override void Trigger()
    {
        base.Trigger();
        // base.Trigger activates the object first, because Unity cannot start a coroutine on an
        // inactive GameObject.
        StartCoroutine(DelayedTriggerNext());
    }

    public override void Finish()
    {
        base.Finish();

    }

    IEnumerator DelayedTriggerNext()
    {
        yield return new WaitForSeconds(delay);
        Finish();
    }
}
