using System;
using UnityEngine;

/// <summary>
/// Starts a recipe's kitchen of micro-games and, when it finishes, puts that recipe's pastry into
/// the first free shelf slot and shows it.
/// </summary>
public class MiniGameManager : MonoBehaviour
{
    public static MiniGameManager instance;

    public static event Kitchen.KitchenEvent OnRecipeStarted;
    public static event Action OnRecipeFinished;

    /// <summary>
    /// One list per recipe, indexed by recipe id - 1.
    /// </summary>
    public RecipeMiniGameList[] recipes;
    public Transform kitchenParent;

    /// <summary>
    /// Product of the next pastry; 0 until a micro-game injects one.
    /// </summary>
    static int subType;
    int activeRecipe;

    void Awake()
    {
        instance = this;
    }

    public void InitMiniGameList(int recipeId)
    {
        activeRecipe = recipeId;
        RecipeMiniGameList recipe = recipes[recipeId - 1];
        recipe.ActiveKitchen = Instantiate(recipe.RecipeKitchenPrefab, kitchenParent);
        recipe.ActiveKitchen.OnRecipeFinished += FinishRecipe;
        if (OnRecipeStarted != null)
            OnRecipeStarted.Invoke(recipe.ActiveKitchen);
        recipe.ActiveKitchen.InitMicroGame(recipe.ActiveKitchen.avaiableMicroGames);
    }

    void FinishRecipe(Kitchen kitchen)
    {
        recipes[activeRecipe - 1].ActiveKitchen = null;
        int product = subType;
        subType = 0;
        int slot = BreadInventory.GetAvaiableSlot();
        if (slot >= 0)
            BreadInventory.SetSlotIngredientType(slot, activeRecipe, product);
        CanvasManager.instance.newIngredientBfd.EnableBFD(Recipes.GetRecipe(activeRecipe).products[product].GetSprite());
        if (OnRecipeFinished != null)
            OnRecipeFinished.Invoke();
    }

    public static void InjectSubType(int feeling, int filling, int fillingCount)
    {
        subType = feeling * fillingCount + filling;
    }
}
