/*
 * Step that finishes once the coin count goes above TotalCoins.
 */
using UnityEngine;

public class TutorialBlockOnCoins : TutorialBlock
{

    public int TotalCoins = 5;


    public override void Trigger()
    {
        base.Trigger();
        Inventory.CoinCountChanged += OnCoins;
    }

    public override void Finish()
    {
        base.Finish();
        Inventory.CoinCountChanged -= OnCoins;
    }

    void OnCoins(int value)
    {
        // The check is strictly greater, so with TotalCoins 5 the step ends at 6 coins. The event
        // value is ignored and the count is read again.
        if(Inventory.GetCoinCount() > TotalCoins){
            Finish();
        }
    }
}
