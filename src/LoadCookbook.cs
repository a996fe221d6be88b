/*
 * Runs the cookbook menu for recipe books. OnEnable fills isUnlocked from Recipes, sets each
 * purchase cell animator's "open" flag and shows the pastries of unlocked books. It then shows the
 * next book's price, or hides the price panel once every book is unlocked. BuyBook spends coins,
 * saves the next book in order as unlocked, enables its mix slot and reruns OnEnable to refresh
 * the menu. LoadBook puts an unlocked book's mix slot into Mixes as if it had been dropped there.
 */
using System.Xml.Serialization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class MenuPastry

{
    public Image[] pastries;
}

public class LoadCookbook : MonoBehaviour
{
    public Animator[] purchaseCells;
    public GameObject[] lockedPages;
    public GameObject[] unlockedPages;
    /// <summary>
    /// Index 0 holds book 1, because the Recipes calls number books from 1.
    /// </summary>
    public bool[] isUnlocked = new bool[Recipes.maxRecipes];
    [SerializeField]
    public MenuPastry[] pastryGroup;
    public Sprite lockSprite;
    public TextMeshProUGUI priceLable;
    int price;
    public Image bookRenderer;

    void Start()
    {
    }

    private void OnEnable()
    {
        CheckUnlock();

        DrawBooks();

        if (Recipes.GetTotalUnlockedBooks() < Recipes.TotalRecipes)
        {
            price = Recipes.bookPrice;

            priceLable.text = (price).ToString();

        }
        else
        {
            priceLable.transform.parent.gameObject.SetActive(false);

            return;
        }
    }

    void CheckUnlock()
    {
        // Entries are only ever set to true here and never cleared, so a book stays marked
        // unlocked while this component lives.
        for (int i = 1; i <= isUnlocked.Length; i++)
        {
            if (Recipes.IsTypeUnlocked(i))
            {
                isUnlocked[i - 1] = true;

            }
        }
    }

    void DrawBooks()
    {
        for (int i = 0; i < isUnlocked.Length; i++)
        {
            // purchaseCells needs at least as many entries as isUnlocked.
            purchaseCells[i].SetBool("open", isUnlocked[i]);
        }
        CheckUnlockedPastries();
    }

    void CheckUnlockedPastries()
    {
        // i is the 1-based book number used in the key and in GetRecipe. For example, book 2
        // pastry 0 checks "PASTRIE_UNLOCKED_BOOK_2_0". Images of locked books are left as they
        // were.
        for (int i = 1; i < pastryGroup.Length + 1; i++)
        {
            if (isUnlocked[i - 1])
            {
                for (int p = 0; p < pastryGroup[i - 1].pastries.Length; p++)
                {
                    if (PlayerPrefs.HasKey("PASTRIE_UNLOCKED_BOOK_" + i + "_" + p))
                    {
                        pastryGroup[i - 1].pastries[p].gameObject.SetActive(true);

                        pastryGroup[i - 1].pastries[p].sprite = Recipes.GetRecipe(i).products[p].GetSprite();
                    }
                    else
                    {
                        pastryGroup[i - 1].pastries[p].gameObject.SetActive(false);
                    }
                }
            }
        }
    }


    public void BuyBook()
    {
        if (Inventory.PurchaseWithCoins(price))
        {
            // Books unlock in order. With 2 unlocked, book 3 is saved, and its page is
            // unlockedPages[2].
            int newUnlockID = Recipes.GetTotalUnlockedBooks() + 1;

            HyperSave.SetFixedInt(HyperSaveNames.FixedIntKeys.Recipe_, newUnlockID, 1);

            unlockedPages[newUnlockID - 1].transform.parent.GetComponent<MixSlot>().EnableSlot(newUnlockID);
            TurnOffBook.instance.CheckBookSelector();

            purchaseCells[newUnlockID - 1].SetTrigger("unlock");
            // Rerunning OnEnable rereads the unlock flags, redraws the cells and updates or hides
            // the price.
            OnEnable();

        }
    }

    /// <summary>
    /// id is 1-based. The recipe and the static BreadID come from the MixSlot id on the cell, not
    /// from id itself.
    /// </summary>
    public void LoadBook(int id)
    {
        if (isUnlocked[id - 1])
        {
            MixSlot.BreadID = purchaseCells[id - 1].GetComponent<MixSlot>().id;

            Mixes.dragedMix = purchaseCells[id - 1].GetComponent<MixSlot>();
            Mixes.instance.OnDrop();
            bookRenderer.sprite = Recipes.GetRecipe(purchaseCells[id - 1].GetComponent<MixSlot>().id).BookSprite;
            if(MixSlot.OnMixAdded != null)
                MixSlot.OnMixAdded(Mixes.dragedMix);
            Hyper.Audio.PlaySoundFromCollection(RensaVia.AudioManagement.ACollectionType.MenuTap);
        }
    }
}
