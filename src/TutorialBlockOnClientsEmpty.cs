/*
 * Step that finishes at the first shop closing after it starts in which ClientsManager reports all
 * main slots empty.
 */
using UnityEngine;

public class TutorialBlockOnClientsEmpty : TutorialBlock
{
    

    public override void Trigger()
    {
        base.Trigger();
        ClientsManager.ShopClosed += OnShopClosed;
    }

    public void OnShopClosed()
    {
        // Stays subscribed until a closing finds the main slots empty.
        if(ClientsManager.instance.AreAllMainSlotsEmpty()){
            // Unsubscribed before Finish so that the handler cannot run again.
            ClientsManager.ShopClosed -= OnShopClosed;
            
            Finish();
        }

    }

    public override void Finish()
    {
        base.Finish();

   
    }





  
}
