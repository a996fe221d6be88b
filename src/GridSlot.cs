/*
 * One cell of the bread grid. It shows its sprite, shows a purchase group when locked, or hides
 * both. Filling the cell raises the static OnSlotFilled event with its slotID. A click on a cell
 * that BreadInventory reports as locked spends 200 coins and unlocks it; if the payment fails,
 * nothing changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridSlot : MonoBehaviour
{
    public delegate void GridSlotCall(int index);
    public static event GridSlotCall OnSlotFilled;

    public Image slotRenderer;

    public int slotID = 0;

    public GameObject PurchaseGroup;
    public GameObject ingredientParent;
    public Image ingredientImage;

    public LayerMask CoinsLayer;

    public void DisableSlot()
    {
        slotRenderer.gameObject.SetActive(false);
        PurchaseGroup.SetActive(false);
    }

    public void FillSlot(Sprite sprite, Sprite ingredient = null, Texture texture = null)
    {
        slotRenderer.enabled = true;
        slotRenderer.sprite = sprite;

        // The overload shares its activation and event with the plain FillSlot.
        FillSlot();
    }

    public void FillSlot()
    {
        slotRenderer.gameObject.SetActive(true);
        slotRenderer.enabled = true;
        PurchaseGroup.SetActive(false);

        if (OnSlotFilled != null)
        {
            OnSlotFilled.Invoke(slotID);
        }
    }

    public void EnableLockedSlot()
    {
        slotRenderer.gameObject.SetActive(false);
        PurchaseGroup.SetActive(true);
    }

    public void OnSlotClick()
    {
        if (!BreadInventory.IsSlotUnlocked(slotID))
        {
            if (Inventory.PurchaseWithCoins(200))
            {
                BreadInventory.UnlockSlot(slotID);
                PurchaseGroup.SetActive(false);
            }
        }
    }
}
