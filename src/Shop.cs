/*
 * Redraws the shop's slot grid from BreadInventory and hides the shop while a recipe runs. Awake
 * registers the singleton, hooks DisableShop and EnableShop to MiniGameManager's recipe start and
 * finish events, then draws once. ShopDragger also calls EnableShop after a slot is emptied.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    public Grid grid;
    public static Shop instance;

    public GameObject[] OnShopEnableObjects;

    void Awake()
    {
        instance = this;
        
        MiniGameManager.OnRecipeStarted += DisableShop;
        MiniGameManager.OnRecipeFinished += EnableShop;
        EnableShop();
    }
    void OnDestroy()
    {
        MiniGameManager.OnRecipeStarted -= DisableShop;
        MiniGameManager.OnRecipeFinished -= EnableShop;
    }
    void DisableShop(Kitchen mini)
    {
        gameObject.SetActive(false);
    }
    public void EnableShop()
    {

        gameObject.SetActive(true);
        // Each slot is drawn as locked, as empty, or with the sprite of its stored product, looked
        // up by ingredient type and subtype.
        for (int a = 0; a < grid.Length; a++)
        {
            if (BreadInventory.IsSlotUnlocked(a))
            {
                if (BreadInventory.GetSlotIngredientType(a) != 0)
                {
                    Sprite sprite = Recipes.GetRecipe(BreadInventory.GetSlotIngredientType(a)).products[BreadInventory.GetSlotIngredientSubType(a)].GetSprite();
                    grid.EnableSlot(sprite, a, sprite, null);
                }
                else
                {
                    grid.DisableSlot(a);
                }
            }
            else
            {
                grid.DrawLockedSlot(a);
            }
        }

    }
    public void AddCurrency()
    {
        Inventory.AddCoins(100);
        Inventory.AddGem(2);
    }
}
