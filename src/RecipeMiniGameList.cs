/*
 * An asset that holds a kitchen prefab and the currently active kitchen. TotalSteps passes on the
 * active kitchen's step count, or returns 0 when none is set.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "RecipeMiniGameList", menuName = "MewRecipeGameList", order = 1)]
public class RecipeMiniGameList : ScriptableObject
{
    /// <summary>
    /// Base Radio GameObject
    /// </summary>
    public Kitchen RecipeKitchenPrefab;

    /// <summary>
    /// Active Minigame
    /// </summary>
    public Kitchen ActiveKitchen;

    public int TotalSteps
    {
        get
        {
            if (ActiveKitchen != null)
            {
                return ActiveKitchen.TotalSteps;
            }
            return 0;
        }
    }
}
