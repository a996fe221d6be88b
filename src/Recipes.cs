/*
 * Gives static access to recipe assets, unlock state and book choice. GetRecipe loads RecipeData
 * from Resources into a cache sized by maxRecipes and falls back to recipe 1 when an asset is
 * missing. Type unlocks are read from HyperSave, and type 1 always counts as unlocked. The book
 * helpers count unlocked ids from 1 up to the cache length minus one and compare that count with a
 * client's love level.
 */
using UnityEngine;

public static class Recipes
{
    public static int maxRecipes = 5;
    public static int TotalRecipes = 4;
    static RecipeData[] _data;
    /// <summary>
    /// The array is sized from maxRecipes on first access, so every id passed in must be below that
    /// length; changing maxRecipes later does not resize it.
    /// </summary>
    static RecipeData[] data
    {
        get
        {
            if (_data == null)
            {
                _data = new RecipeData[maxRecipes];
            }
            return _data;
        }
    }

    public static Material _DefaultMaterial;
    public static Material DefaultMaterial
    {
        get
        {
            if (_DefaultMaterial == null)
            {
                _DefaultMaterial = Resources.Load<Material>("SpriteMaterial");
            }
            return _DefaultMaterial;
        }
    }
    public static Material _LockedMaterial;
    public static Material LockedMaterial8
    {
        get
        {
            if (_LockedMaterial == null)
            {
                _LockedMaterial = Resources.Load<Material>("LockedMaterial");
            }
            return _LockedMaterial;
        }
    }


    public static bool IsTypeUnlocked(int MainType)
    {
        if (MainType == 1)//bread is always unlocked
        {
            return true;
        }

        return HyperSave.GetFixedInt(HyperSaveNames.FixedIntKeys.Recipe_, MainType) != 0;
    }

    public static bool IsProductUnlocked(int RecipeId, int SubType)
    {
        if (SubType == 0)//basic always unlocked
        {
            return true;
        }
        else
        {
            return data[RecipeId].isProductUnlocked(SubType);
        }
    }

    public static RecipeData GetRecipe(int id)
    {
        if (data[id] == null)
        {
            data[id] = Resources.Load<RecipeData>("Food/RecipeData_" + id);
        }

        if (data[id] == null)
        {
            // A missing asset falls back to recipe 1, and a missing recipe 1 gives null. The
            // missing id stays uncached, so each call tries the load again.
            return id == 1 ? null : GetRecipe(1);
        }
        else
        {
            return data[id];
        }
    }

    public static void UnlockRecipeProduct(int MainType, int SubType)
    {
    }

    public static Sprite GetBreadSprite(int MainType, int SubType)
    {
        return GetRecipe(MainType).products[SubType].GetSprite();
    }



    public static int GetTotalUnlockedBooks()
    {
        int Books = 0;
        // With maxRecipes 5 this checks ids 1 to 4; id 1 always counts, so the result is 1 to 4.
        for (int a = 1; a < data.Length; a++)
        {
            if (IsTypeUnlocked(a))
            {
                Books++;
            }
        }
        return Books;
    }

    public static int bookPrice
    {
        get
        {
            // One unlocked book gives 300, two give 750 and three give 1000. Any other count logs
            // an error and yields 0.
            switch (GetTotalUnlockedBooks())
            {
                case 1:
                    return 300;
                case 2:
                    return 750;
                case 3:
                    return 1000;
                default:
                    Debug.LogError("Something wrong with the book prices");
                    break;
            }

            Debug.LogError("Something wrong with the book prices");
            return 0;
        }
    }

    public static int GetNextRandomBook(int id)
    {
        // A locked book can only be chosen, by odds, when the love level is at least the unlocked
        // count; otherwise an unlocked id is drawn.
        if (GetTotalUnlockedBooks() <= ClientsManager.instance.GetClientLoveLevel(ClientsManager.instance.clients[id].id))
        {
            return GetRecipeOdds(id);
        }

        return GetUnlockedBook();
    }

    /// <summary>
    /// The counter is not reset anywhere in this class, so successive calls give 0 to 5 and then 1
    /// from then on.
    /// </summary>
    static int tutItt = 0;
    public static int GetNextTutorialProduct()
    {
        int Product = 0;
        switch (tutItt)
        {
            case 0:
                Product = 0;
                tutItt++;
                return Product;
            case 1:
                Product = 1;
                tutItt++;
                return Product;
            case 2:
                Product = 2;
                tutItt++;
                return Product;
            case 3:
                Product = 3;
                tutItt++;
                return Product;
            case 4:
                Product = 4;
                tutItt++;
                return Product;
            case 5:
                Product = 5;
                tutItt++;
                return Product;
            default:
                Product = 1;
                tutItt++;
                return Product;
        }
    }

    static int GetRecipeOdds(int id)
    {
        float roll = Random.value;
        // LevelDif is at least 1 here, because of the check in GetNextRandomBook. For example,
        // love level 2 with 2 books gives 1, so a locked book comes when roll is at most 0.65. A
        // difference of 2 gives 85%, 3 or 4 always give a locked book, and larger differences give
        // an unlocked one.
        int LevelDif = (ClientsManager.instance.GetClientLoveLevel(ClientsManager.instance.clients[id].id) + 1) - GetTotalUnlockedBooks();

        switch (LevelDif)
        {
            case 1:
                if (roll > 0.65f)
                {
                    return GetUnlockedBook();
                }
                else
                {
                    return GetLockedBook();
                }
            case 2:
                if (roll > 0.85f)
                {
                    return GetUnlockedBook();
                }
                else
                {
                    return GetLockedBook();
                }
            case 3:
            case 4:
                return GetLockedBook();

            default:
                return GetUnlockedBook();
        }
    }


    static int GetLockedBook()
    {
        int LockedBook = 1;
        // Returns the lowest locked id; with every id unlocked there is no new book, so an owned
        // one comes instead.
        while (IsTypeUnlocked(LockedBook))
        {
            LockedBook++;
            if (LockedBook >= data.Length)
                return GetUnlockedBook();
        }

        return LockedBook;
    }

    static int GetUnlockedBook()
    {
        int book = 1;
        do
        {
            // The int overload of Random.Range excludes its maximum, so draws cover ids 1 to
            // data.Length minus one. Id 1 is always unlocked, so some draw ends the loop.
            book = Random.Range(1, data.Length);
        } while (!IsTypeUnlocked(book));

        return book;
    }
}
