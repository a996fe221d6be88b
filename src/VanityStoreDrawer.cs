/*
 * Draws the vanity store for the unlocker's item type: each slot i shows item i's icon or the
 * locked sprite, and extra slots are hidden. Buying unlocks a random locked item, then plays the
 * dressing animation for it. That animation unlocks and equips the item and announces it through
 * OnItemEquiped.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using System.Collections;

public class VanityStoreDrawer : MonoBehaviour
{
    public VanityUnlocker Unlocker;

    public VanitySlot[] slots;

    public Sprite[] VanitySprites;

    public Sprite LockedSprite;

    public Button PurchaseButton;

    public TextMeshProUGUI PurchaseLabel;


    /// <summary>
    /// Indexed by the integer value of Unlocker.type, in the same way as the unlocker's own
    /// per-type arrays.
    /// </summary>
    private int[] Prices = new int[3] { 500, 700, 400 };


    int Price = 100;

    int CurrentPage = 0;

    public Animator vanityAnimator;

    int PageLimit { get { return Mathf.CeilToInt(Unlocker.TotalItems() / slots.Length); } }

    public delegate void VanityStoreCall(VanityItem item);

    public static event VanityStoreCall OnItemPurchased;

    public static event VanityStoreCall OnItemEquiped;

    /// <summary>
    /// Slots and the button are redrawn on each enable, so unlocks made elsewhere show up.
    /// </summary>
    void OnEnable()
    {
        DrawSlots();
        UpdatePurchaseButton();
        PurchaseLabel.text = Prices[(int)Unlocker.type].ToString();
    }

    public void TryPurchaseRandom()
    {
        if (Inventory.PurchaseWithCoins(Prices[(int)Unlocker.type]) && !Unlocker.AllUnlocked())
        {
            int NewUnlockedItem = Unlocker.UnlockRandom();
            DrawSlots();
            UpdatePurchaseButton();
            // The returned item id also serves as the slot index, because DrawSlots gives slot i
            // the id i.
            OnSlotTaped(slots[NewUnlockedItem]);
        }


    }

    private void UpdatePurchaseButton()
    {
        PurchaseButton.interactable = !Unlocker.AllUnlocked();
    }


    void DrawSlots()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            // TotalItems can be smaller than the slot count, and the unused slots are hidden.
            if (i < Unlocker.TotalItems())
            {

                if (!Unlocker.isLocked(i))
                {
                    slots[i].Inject(VanityItem.GetVanityItem(Unlocker.type, i).Icon, false, i, Unlocker.type);
                }
                else
                {
                    slots[i].Inject(LockedSprite, true, i, Unlocker.type);
                }

                slots[i].gameObject.SetActive(true);
            }
            else
            {
                slots[i].gameObject.SetActive(false);
            }
        }
    }

    public void OnSlotTaped(VanitySlot slot)
    {
        StartCoroutine(DressBFD(slot));

    }

    IEnumerator DressBFD(VanitySlot slot)
    {
        vanityAnimator.SetTrigger("Drapes");
        // The item state changes 0.28 s after the Drapes trigger, and New fires 0.5 s after that.
        yield return new WaitForSeconds(.28f);
        // The unlock comes first because EquipItem ignores locked ids.
        Unlocker.UnlockID(slot.ID);
        Unlocker.EquipItem(slot.ID);
        OnItemEquiped?.Invoke(VanityItem.GetVanityItem(slot.Type, slot.ID));
        yield return new WaitForSeconds(.5f);
        vanityAnimator.SetTrigger("New");
    }

}
