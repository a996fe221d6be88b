/*
 * One recipe entry in the book. InjectData reads the lock state and the sprite of the recipe's
 * first product for the given id, then tints it white when unlocked and black when locked. OnTap
 * forwards to OnUnlockedTap only when the entry is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CookBookSlot : MonoBehaviour
{
    public int Price = 100;
    public Color lockedColor;
    public Color avaiableColor;

    public Sprite LockedSprite;
    public Sprite UnlockedSprite;

    public Image LockRenderer;
    public Image BreadRenderer;

    public UnityEvent OnUnlockedTap;

    public bool isLocked;
    public int id;
    private bool initialized;

    public void InjectData(int IngredientID)
    {
        if (!initialized)
        {
            initialized = true;
        }

        // The id passed in is 1-based, as CookBook passes index+1.
        isLocked = !Recipes.IsTypeUnlocked(IngredientID);
        id = IngredientID;
        
        // Needs the recipe to have at least one product.
        BreadRenderer.sprite = Recipes.GetRecipe(id).products[0].GetSprite();

        if (!isLocked)
        {
            BreadRenderer.color = Color.white;
        }
        else
        {
            BreadRenderer.color = Color.black;
        }
    }

    public void OnTap()
    {
        if (isLocked)
        {
        }
        else
        {
            if (OnUnlockedTap != null)
            {
                OnUnlockedTap.Invoke();
            }
        }
        
    }

}
