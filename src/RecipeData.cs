/*
 * SingleProduct ties a sprite to a shape, filling and color. RecipeData is an asset that describes
 * one recipe type through parallel lists of shapes and fillings, their sprites, and its products.
 * Unlock flags live in HyperSave, keyed by recipe id plus the shape, filling or product number,
 * and any nonzero stored value counts as unlocked. The first shape and the first filling always
 * count as unlocked. Lookups scan the lists in order and return null or -1 when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;
using static HyperSaveNames;

[System.Serializable]
public class SingleProduct
{
    [SerializeField]
    public Sprite sprite;

    [SerializeField]
    public eShape shape;

    [SerializeField]
    public eFilling filling;

    public eColor color;

    public Sprite GetSprite()
    {
        return sprite;
    }
}

[CreateAssetMenu(fileName = "RecipeData", menuName = "NewRecipeData", order = 1)]
public class RecipeData : ScriptableObject
{
    public eRecipeType type;
    public int maxSubTypes;


    [SerializeField]
    public Sprite RawSprite;


    public Sprite BookSprite;

    #region Feelings

    [SerializeField]
    public List<eShape> RecipeShapes;
    public List<Sprite> ShapeSprite;

    #endregion

    #region Filling

    [SerializeField]
    public List<eFilling> RecipeFillings;
    public List<eColor> RecipeColors;
    public List<Sprite> FillingSprite;

    #endregion

    [SerializeField]
    public List<SingleProduct> products;

    /// <summary>
    /// id is the type's enum value plus 1, so the first type gets id 1. The save keys and
    /// ClientRequestsData's id - 1 indexing both depend on this offset.
    /// </summary>
    public int id
    {
        get { return (int)type + 1; }
    }
    #region Methods

    public bool isRecipeUnlocked()
    {
        // Because id is type + 1, this branch is only taken when the type's integer value is -1.
        if (id == 0)
        {
            return true;
        }
        int unlockInt = HyperSave.GetFixedInt(FixedIntKeys.Recipe_, id);
        return unlockInt != 0;
    }

    public bool isProductUnlocked(int ProductId)
    {
        int unlockInt = HyperSave.GetPairedIntValue(MixedKeys.RecipeProduct, id, ProductId);
        return unlockInt != 0;
    }

    public void UnlockProduct(int ProductId)
    {
        HyperSave.SetPairedIntValue(MixedKeys.RecipeProduct, id, ProductId, 1);
    }

    public bool isFeelingUnlocked(eShape feel)
    {
        // The first shape in the list is unlocked without any save lookup. The list must not be
        // empty, or this indexing throws.
        if (feel == this.RecipeShapes[0])
        {
            return true;
        }
        return (HyperSave.GetPairedIntValue(MixedKeys.RecipeFeeling, id, (int)feel) != 0);
    }

    public bool isFillingUnlocked(eFilling fill)
    {
        if (fill == this.RecipeFillings[0])
        {
            return true;
        }

        return (HyperSave.GetPairedIntValue(MixedKeys.RecipeFilling, id, (int)fill) != 0);
    }

    public void UnlockFeeling(eShape feel)
    {
        HyperSave.SetPairedIntValue(MixedKeys.RecipeFeeling, id, (int)feel, 1);
    }

    public void UnlockFilling(eFilling fill)
    {
        HyperSave.SetPairedIntValue(MixedKeys.RecipeFilling, id, (int)fill, 1);
    }

    public List<eShape> GetUnlockedFeels()
    {
        List<eShape> ret = new List<eShape>();
        // Keeps the order of RecipeShapes; a shape listed twice appears twice in the result.
        for (int i = 0; i < this.RecipeShapes.Count; i++)
        {
            if (isFeelingUnlocked(this.RecipeShapes[i]))
            {
                ret.Add(this.RecipeShapes[i]);
            }
        }

        return ret;
    }

    public List<eFilling> GetUnlockedFills()
    {
        List<eFilling> ret = new List<eFilling>();
        // Walks RecipeFillings in the same way as GetUnlockedFeels, with the first filling always
        // included.
        for (int i = 0; i < this.RecipeFillings.Count; i++)
        {
            if (isFillingUnlocked(this.RecipeFillings[i]))
            {
                ret.Add(this.RecipeFillings[i]);
            }
        }

        return ret;
    }

    /// <summary>
    /// Finds the product made with the given Feeling and filling
    /// </summary>
    /// <param name="feeling">Feeling to look up</param>
    /// <param name="filling">Filling to look up </param>
    /// <returns>The matching product, or null if there is none</returns>
    public SingleProduct GetProduct(eShape feeling, eFilling filling)
    {
        int productIndex = GetProductID(feeling, filling);
        if (productIndex >= 0)
        {
            return products[productIndex];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Finds the index of the product made with the given Feeling and filling
    /// </summary>
    /// <param name="feeling">Feeling to look up</param>
    /// <param name="filling">Filling to look up </param>
    /// <returns>The product index, or -1 if there is none</returns>
    public int GetProductID(eShape feeling, eFilling filling)
    {
        // The first product whose shape and filling both match wins.
        int ret = -1;
        for (int i = 0; i < products.Count; i++)
        {
            if (products[i].shape == feeling && products[i].filling == filling)
            {
                ret = i;
                break;
            }
        }

        return ret;
    }

    public Sprite GetFeelSprite(eShape feeling)
    {
        // The loop runs over ShapeSprite's count but indexes RecipeShapes, so the two lists must
        // stay parallel and RecipeShapes must be at least as long.
        for (int i = 0; i < ShapeSprite.Count; i++)
        {
            if (feeling == RecipeShapes[i])
            {
                return ShapeSprite[i];
            }
        }

        return null;
    }

    public Sprite GetFillSprite(eFilling filling)
    {
        // Assumes FillingSprite and RecipeFillings are parallel, just as the shape lookup does.
        for (int i = 0; i < FillingSprite.Count; i++)
        {
            if (filling == RecipeFillings[i])
            {
                return FillingSprite[i];
            }
        }

        return null;
    }

    public KeyValuePair<eShape, eColor> GetProductMaterials(int ProductId)
    {
        // There is no range check, so a ProductId outside products throws.
        return new KeyValuePair<eShape, eColor>(products[ProductId].shape, products[ProductId].color);
    }
    #endregion
}
