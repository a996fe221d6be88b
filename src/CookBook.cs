/*
 * Recipe book screen that lists the slots, tracks the chosen one and starts cooking. Each redraw
 * happens on enable, after a choice or after a purchase. It refreshes every slot with id index+1,
 * moves the highlight under the chosen slot, and makes cooking possible only when a slot is
 * chosen. It also shows the purchase button while any slot is still locked. StartCooking passes
 * the chosen id to MiniGameManager, so it needs a selection first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookBook : MonoBehaviour
{
    /// <summary>
    /// The first instance to be enabled keeps the static reference; later ones never replace it.
    /// </summary>
    public static CookBook instance;
    public CookBookSlot[] slots;
    public CookBookSlot selectedSlot;
    public Button CookButton;
    public Button PurchaseButton;

    public Transform selectedBG;

    bool AllUnlocked;

    private void OnEnable()
    {
        if(instance == null)
        {
            instance = this;
        }

        // Opening the book always clears the earlier choice.
        selectedSlot = null;
        DrawBookSlots();
    }

    public void StartCooking()
    {
        MiniGameManager.instance.InitMiniGameList(selectedSlot.id);
        gameObject.SetActive(false);
    }

    private void DrawBookSlots()
    {
        AllUnlocked = true;
        for (int i = 0; i < slots.Length; i++)
        {
            if (selectedSlot != null && selectedSlot.id == (i+1))
            {
                selectedBG.SetParent(slots[i].transform);
                // Index 1 draws the highlight after the slot's first child and before its other
                // children.
                selectedBG.SetSiblingIndex(1);
                selectedBG.localPosition = Vector3.zero;

            }

            slots[i].InjectData(i + 1);

            if (slots[i].isLocked)
            {
                AllUnlocked = false;
            }
        }

        if (selectedSlot != null)
        {
            selectedBG.gameObject.SetActive(true);
            CookButton.interactable = true;
        }
        else
        {
            selectedBG.gameObject.SetActive(false);
            CookButton.interactable = false;
        }


        CheckRecipeButton();
    }

    void CheckRecipeButton()
    {
        PurchaseButton.gameObject.SetActive(!AllUnlocked);
    }

    public void PurchaseNextRecipe()
    {
        // On a failed coin payment nothing is redrawn.
        if (Inventory.PurchaseWithCoins(200))
        {
            for (int i = 0; i < slots.Length; i++)
            {
                if (slots[i].isLocked)
                {
                    break;
                }
            }

            DrawBookSlots();
        }
    }

    public void ChooseSlot(CookBookSlot iSlot)
    {
        selectedSlot = iSlot;
        DrawBookSlots();
    }

}
