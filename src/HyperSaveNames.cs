using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Key names for the save system. The member names themselves are the stored keys, so renaming or
/// removing one loses its saved data.
/// </summary>
public static class HyperSaveNames
{
    /// <summary>
    /// These keys are for Int values like coins, gems, levels_ etc.
    /// </summary>
    public enum IntKeys
    {
        coins,
        gems,
        clientsCount,
        shopLevel
    };
    /// <summary>
    /// These keys are for Float values.
    /// </summary>
    public enum FloatKeys
    {
        floatCoins,
        experience
    }
    /// <summary>
    /// These keys are for String values like username_ etc.
    /// </summary>
    public enum StringKeys
    {
        UserName
    }
    /// <summary>
    /// These keys are for Int values like Level_0, Level_1 etc.
    /// </summary>
    public enum FixedIntKeys
    {
        Slot_,
        SlotIngredientType_,
        SlotIngredientSubType_,
        ClientIngredientType_,
        ClientIngredientSubType_,
        ClientEnabled_,
        Recipe_,
        Feeling_,
        Filling_,
        Product_,
        OvenFill_,
        OvenLock_,
        BakedBreadValue_,
        BakedFeelValue,
        BakedFillValue_,
        Client_,
        Gift_,
        ClientLove_,
        ClientLoveLevel_,
        ClientSteps_,
        Hats_,
        Clothes_,
        TableTops_,
        ClientTotalSteps_,
        RecipeType,
        ClientStar_,
        ClientStarLevel_,
        OvenBreadValue_,
        OvenFeelValue_,
        OvenFillValue_
    };
    /// <summary>
    /// These keys are for String values like Level_0_Score, Level_1_Score etc.
    /// </summary>
    public enum FixedStringKeys
    {
        CatTimer_
    }

    /// <summary>
    /// These keys are for Float values like Slot_0_Seconds, Slot_1_Seconds etc.
    /// </summary>
    public enum FixedFloatKeys
    {
        CatSlotTotalSeconds_,
    }
    /// <summary>
    /// Given an enum, will decide wich name is the key itself and wich its value
    /// </summary>
    public static Dictionary<MixedKeys, KeyValuePair<FixedIntKeys, FixedIntKeys>> MixedFixedIntKeys = new Dictionary<MixedKeys, KeyValuePair<FixedIntKeys, FixedIntKeys>>()
    {
        { MixedKeys.RecipeFeeling, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Recipe_, FixedIntKeys.Feeling_)},
        { MixedKeys.RecipeFilling, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Recipe_, FixedIntKeys.Filling_)},
        { MixedKeys.RecipeProduct, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Recipe_, FixedIntKeys.Product_)},
        { MixedKeys.Gifts, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Client_, FixedIntKeys.Gift_)},
        { MixedKeys.Requests_A, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Client_, FixedIntKeys.Feeling_)},
        { MixedKeys.Requests_B, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Client_, FixedIntKeys.Filling_)},
        { MixedKeys.RequestTypes, new KeyValuePair<FixedIntKeys, FixedIntKeys>( FixedIntKeys.Client_, FixedIntKeys.RecipeType)},
    };

    /// <summary>
    /// This keys are used to store paired values like A-B or 1-2. Usefull when matching ClientID-GiftID
    /// A Pair can be encoded using the value of the first as the KEY and the value of the second as the VALUE.
    /// This KEY-Value will be store in PlayerPrefs like (KEY)ClientPairID_(VALUE)GiftPairID
    /// </summary>
    public enum MixedKeys
    {
        /// <summary>
        /// SlotPage has no entry in MixedFixedIntKeys.
        /// </summary>
        SlotPage,
        RecipeFeeling,
        RecipeFilling,
        RecipeProduct,
        Gifts,
        Requests_A,
        Requests_B,
        RequestTypes
    }
}
