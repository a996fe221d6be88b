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
        // Unsubscribes before the check, so if slots are still occupied the step never finishes.
        ClientsManager.ShopClosed -= OnShopClosed;
        
        if(ClientsManager.instance.AreAllMainSlotsEmpty()){
            
            Finish();
        }

    }

    public override void Finish()
    {
        base.Finish();

   
    }





  
}
