/*
 * Minigame whose overrides only forward to MicroGame_Base and whose OnTap handler does nothing, so
 * it behaves exactly like the base class.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class MicroGame_Match : MicroGame_Base
{
    public override void Init()
    {
        base.Init();
    }

    public override void CallFailure()
    {
        base.CallFailure();
    }

    public override void CallPoint()
    {
        base.CallPoint();
    }

    public override void Finish()
    {
        base.Finish();
    }

    public void OnTap()
    {
    }
}
