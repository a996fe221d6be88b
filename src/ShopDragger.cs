/*
 * Lets the player drag an ingredient from a shop slot and drop it on a client or into the bunny's
 * mouth. StartDrag shows the slot's sprite at the pointer. While OnDrag is set, Update moves the
 * sprite and toggles the main client's hover as drop areas are entered and left. EndDrag hides the
 * sprite, acts on the collider under it, and redraws the shop once the slot is emptied.
 */
using RensaVia.AudioManagement;
using UnityEngine;
using UnityEngine.UI;

public class ShopDragger : MonoBehaviour
{
    /// <summary>
    /// Slot index that EndDrag reads and empties in BreadInventory.
    /// </summary>
    int DragID;

    public static ShopDragger instance;
    public Image DragRenderer;
    bool OnDrag;
    public Animator bunnyAnimator;

    /// <summary>
    /// Set on entering a drop area and cleared on leaving it, so HoverAction fires once per change
    /// instead of every frame.
    /// </summary>
    bool wasHovering = false;

    void Awake()
    {
        instance = this;
    }

    public void StartDrag(Sprite sprite, int ID)
    {
        DragID = ID;
        DragRenderer.sprite = sprite;
        // The Vector2 cast sets z to 0 instead of the camera's z.
        DragRenderer.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
        DragRenderer.gameObject.SetActive(true);
        Hyper.Audio.PlaySoundFromCollection(ACollectionType.TakeIngredient);
        OnDrag = true;
    }

    public void EndDrag()
    {
        DragRenderer.gameObject.SetActive(false);
        OnDrag = false;
        // Only the single collider found within 0.5 units is examined, and only by its name.
        Collider2D hitCollider = Physics2D.OverlapCircle(DragRenderer.transform.position, 0.5f);
        if (hitCollider != null)
        {
            Debug.Log(hitCollider.name);
            HoverAction(-99);
            if (hitCollider.name == "DropArea_0")
            {
                // The slot is emptied only if the client accepts the ingredient; otherwise the
                // ingredient stays in the inventory.
                if (ClientsManager.instance.DropSlotIngredient(BreadInventory.GetSlotIngredientType(DragID), BreadInventory.GetSlotIngredientSubType(DragID), 0, DragID))
                {
                    BreadInventory.EmptySlot(DragID);
                    Shop.instance.EnableShop();
                }
            }
            else if (hitCollider.name == "MouthTrashCan")
            {
                // The mouth accepts any ingredient without a check.
                BreadInventory.EmptySlot(DragID);
                bunnyAnimator.SetTrigger("Eat");
                Hyper.Audio.PlaySoundFromCollection(ACollectionType.BunnyMunch);
                Shop.instance.EnableShop();
            }
        }

        // Unless GetAvaiableSlot returns -1, the ingredient doors' close flag is cleared after
        // every drop, even a drop onto nothing.
        if (BreadInventory.GetAvaiableSlot() != -1)
        {
            Mixes.instance.ingredientDoors.SetBool("close", false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (OnDrag)
        {
            DragRenderer.transform.position = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D hitCollider = Physics2D.OverlapCircle(DragRenderer.transform.position, 0.5f);


            if (hitCollider != null)
            {
                if (!wasHovering)
                {
                    // Only DropArea_0 to DropArea_2 start a hover; other colliders leave the state
                    // unchanged.
                    if (hitCollider.name == "DropArea_0")
                    {
                        wasHovering = true;
                        HoverAction(0);
                    }
                    else if (hitCollider.name == "DropArea_1")
                    {
                        wasHovering = true;
                        HoverAction(1);
                    }
                    else if (hitCollider.name == "DropArea_2")
                    {
                        HoverAction(2);
                        wasHovering = true;
                    }
                }
            }
            else
            {
                if (wasHovering)
                {
                    wasHovering = false;
                    HoverAction(-99);
                }
            }

        }
    }

    /// <summary>
    /// Sets hover on the main client for the matching index; -99 matches no index and clears it.
    /// </summary>
    void HoverAction(int iD)
    {
        // With -99 the flag is cleared once for each non-null bubble, so nothing is cleared when
        // every entry is null.
        for (int a = 0; a < ClientsManager.instance.ClientRequestBubble.Length; a++)
        {
            if (a == iD)
            {
                if(ClientsManager.instance.mainClient != null)
                {
                    ClientsManager.instance.mainClient.mAnimator.SetBool("hover", true);
                }

            }
            else
            {
                // Only the clearing call (-99) clears it, so a later bubble cannot undo a hover.
                if(ClientsManager.instance.ClientRequestBubble[a] != null && iD < 0)
                {
                    if(ClientsManager.instance.mainClient != null)
                    {
                        ClientsManager.instance.mainClient.mAnimator.SetBool("hover", false);
                    }

                }

            }

        }
    }

}
