/*
 * Step that finishes when any client is satisfied; the client id passed by the event is ignored.
 */
using UnityEngine;

public class TutorialBlockSatisfied : TutorialBlock
{

    public override void Trigger()
    {
        base.Trigger();
        ClientsManager.OnClientSatisfied += OnFoodDelivered;
    }

    public override void Finish()
    {
        base.Finish();
        ClientsManager.OnClientSatisfied -= OnFoodDelivered;
    }

    void OnFoodDelivered(int id)
    {
        Finish();
    }
}
