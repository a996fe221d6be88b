/*
 * Spends 200 coins to unlock the first locked grid slot, then hides that slot's purchase group and
 * the upgrade panel.
 */
using UnityEngine;

public class UnlockSlots : MonoBehaviour
{

    public GridSlot[] slots;
   
    public void UnlockButton()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            // The && skips the purchase for slots already unlocked, and a failed purchase moves
            // the loop on to the next locked slot.
            if (!BreadInventory.IsSlotUnlocked(slots[i].slotID) && Inventory.PurchaseWithCoins(200))
            {
                BreadInventory.UnlockSlot(slots[i].slotID);
                slots[i].PurchaseGroup.SetActive(false);
                CanvasManager.instance.upgradePanel.SetActive(false);
          
                break;
            }
        }

    }
}
