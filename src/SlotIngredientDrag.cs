/*
 * Starts and ends a drag of a grid slot's sprite through ShopDragger, only while the shop is open.
 * The slot's image is hidden during the drag and shown again when it ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotIngredientDrag : MonoBehaviour
{
    public Image SlotRenderer;
    public GridSlot gridSlot;
    public Transform coinPosition;

    public void OnBeginDrag()
    {
        if (ClientsManager.isShopOpen)
        {
            Debug.Log("BeginDrag");
            ShopDragger.instance.StartDrag(SlotRenderer.sprite, gridSlot.slotID);
            // The hidden renderer marks a drag in progress, which OnEndDrag checks.
            SlotRenderer.enabled = false;
        }
    }

    public void OnEndDrag()
    {
        // Ends any drag that OnBeginDrag started, also when the shop closed meanwhile.
        if (ClientsManager.isShopOpen || !SlotRenderer.enabled)
        {
            ShopDragger.instance.EndDrag();
            SlotRenderer.enabled = true;
        }
    }
}
